/**
 * DeviceWithNetworkInterfaceModel.cs
 * Defines the data model of a device with a network interface, as the form reads it.
 */

using System;

namespace NetworkConfigGUI
{
    public interface DeviceWithNetworkInterfaceModel
    {
        //Raised once the device's data has been read
        event EventHandler ModelInitialized;

        Boolean WifiPresent();

        NetworkInformation GetNetworkInterfaceParams();

    }//DeviceWithNetworkInterfaceModel
}
