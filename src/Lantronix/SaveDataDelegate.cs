namespace NetworkConfigGUI.Lantronix
{
    /// <summary>
    /// Answers one setup menu prompt while cmd runs.
    /// </summary>
    delegate void SaveDataDelegate(LantronixCommand cmd, LantronixTerminalController lantron, NetworkInformation parms);
}
