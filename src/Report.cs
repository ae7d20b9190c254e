using System;
namespace NetworkConfigGUI
{
    /// <summary>
    /// Struct to store report information.
    /// Used by InvalidPkt* EventHandlers
    /// </summary>
    public struct Report
    {
        public enum ReportType { Input, Output, Feature };
        public DateTime pktTime;
        public ReportType pktType;
        public byte[] pkt;

        /// <summary>
        /// The packet array is stored by reference, so every copy of this struct shares the same
        /// bytes.
        /// </summary>
        public Report(DateTime inPktTime, ReportType inPktType, byte[] inPkt)
        {
            this.pktTime = inPktTime;
            this.pktType = inPktType;
            this.pkt = inPkt;
        }
    }
}
