using System;
using System.Collections.Generic;

namespace NetworkConfigGUI
{
    /// <summary>
    /// One HoboTalk frame: [source][destination][N = payload length][payload: N bytes][checksum].
    /// The checksum is the low byte of the sum of all bytes before it. A packet read off USB may
    /// arrive over several reports: it is built from the first one and the rest are appended.
    /// </summary>
    class HoboTalkPacket
    {
        private const int headerSize = 3;

        // The bytes gathered so far; never more than the frame's length
        private List<byte> bytes = new List<byte>();

        /// <summary>
        /// Builds a packet to send, with its checksum.
        /// </summary>
        public HoboTalkPacket(HoboTalk.HT_Device source, HoboTalk.HT_Device destination, byte[] payload, int payloadLength)
        {
            bytes.Add((byte)source);
            bytes.Add((byte)destination);
            bytes.Add((byte)payloadLength);
            for (int i = 0; i < payloadLength; i++)
            {
                bytes.Add(payload[i]);
            }
            bytes.Add(checksum());
        }

        /// <summary>
        /// Starts a packet from received data; anything after the frame is ignored.
        /// </summary>
        public HoboTalkPacket(byte[] data)
        {
            Append(data);
        }

        /// <summary>
        /// Adds only the bytes that the frame still misses.
        /// </summary>
        public void Append(byte[] data)
        {
            foreach (byte b in data)
            {
                if (IsComplete())
                {
                    break;
                }
                bytes.Add(b);
            }
        }

        public bool IsComplete()
        {
            return bytes.Count >= headerSize && bytes.Count == bytes[2] + headerSize + 1;
        }

        public bool IsValid()
        {
            return IsComplete() && bytes[bytes.Count - 1] == checksum();
        }

        public int PacketSize
        {
            get { return bytes.Count; }
        }

        public byte[] PacketBytes
        {
            get { return bytes.ToArray(); }
        }

        public HoboTalk.HT_Device SourceAddr
        {
            get { return (HoboTalk.HT_Device)bytes[0]; }
        }

        public byte[] Payload
        {
            get { return bytes.GetRange(headerSize, bytes[2]).ToArray(); }
        }

        public override string ToString()
        {
            return BitConverter.ToString(PacketBytes);
        }

        // Low byte of the sum of every byte before the checksum
        private byte checksum()
        {
            int sum = 0;
            for (int i = 0; i < bytes[2] + headerSize; i++)
            {
                sum += bytes[i];
            }
            return (byte)sum;
        }
    }
}
