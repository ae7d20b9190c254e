/**
 * DeviceWithNetworkInterfaceController.cs
 * Defines an abstract object that is responsible for controlling a device with
 * a network interface, and creation DeviceWithNetworkInterfaceModels.
 */

using System;
using System.Linq;
using System.Windows.Forms;

namespace NetworkConfigGUI
{
    /// <summary>
    /// The U30 implementation expects this order: FindDevice, wait for DeviceFound,
    /// CollectCurrentData, SetNetworkConfig, then Shutdown. Each step relies on state the previous
    /// one set up.
    /// </summary>
    public interface DeviceWithNetworkInterfaceController
    {
        event EventHandler DeviceConnected;
        event EventHandler SecondDeviceConnected;
        event EventHandler DeviceDisconnected;
        event ExceptionEventHandler ErrorDetected;
        event ExceptionEventHandler CommandComplete;

        //Gives the controller the form's window messages and window handle
        void ParseMessages(ref Message m);
        void RegisterHandle(IntPtr Handle);

        bool TestNetworkConfig();

        //This is called to tell the controller to start looking for a device
        //The controller will attempt to find a device based on all knowledge
        //it has available to it (USB Connection, Bluetooth, etc..)
        void FindDevice();

        //This is called to get a complete data dump from the device
        //It should return a fully populated DeviceWithNetworkInterfaceModel
        void CollectCurrentData(DeviceWithNetworkInterfaceModel dataModel);

        //This returns true if the device is found
        Boolean DeviceFound();

        void SetNetworkConfig(NetworkInformation parameters);
        //This issues a device shutdown.
        void Shutdown();

    }//DeviceWithNetworkInterfaceController
}
