namespace Server_Control_Panel.Models.Settings
{
    /// <summary>
    /// Windows API filtering, stored as the number in dwAttRawOnly.
    /// </summary>
    public enum WindowsAPFSettings
    {
        Client = 0,
        Enabled = 1,
        Disabled = 2
    }
}
