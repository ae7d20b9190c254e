using System;
using System.Runtime.Serialization;

namespace NetworkConfigGUI
{
    /// <summary>
    /// This exception is thrown when the program doesn't know what device you're trying to configure.
    /// Probably because the correct drivers weren't found and installed
    /// </summary>
    [Serializable]
    public class NetworkDeviceUnableToInitialize : Exception
    {
        public NetworkDeviceUnableToInitialize() { }
        public NetworkDeviceUnableToInitialize(string message) : base(message) { }
        public NetworkDeviceUnableToInitialize(string message, Exception inner) : base(message, inner) { }
        protected NetworkDeviceUnableToInitialize(
          SerializationInfo info,
          StreamingContext context) : base(info, context) { }
    }
}
