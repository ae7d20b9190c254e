namespace NetworkConfigGUI
{
    /// <summary>
    /// A module that takes the HoboTalk packets coming from one device address.
    /// </summary>
    interface HoboTalkPacketRecipient
    {
        //Returns true if the packet was handled
        bool HandleHTPacket(HoboTalkPacket packet);

        HoboTalk.HT_Device GetHTDeviceType();
    }
}
