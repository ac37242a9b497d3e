namespace Server_Control_Panel.Models.Settings
{
    /// <summary>
    /// When print jobs are spooled, stored as the number in dwSpoolJobs.
    /// </summary>
    public enum SpoolJobs
    {
        Immediate = 0,
        Complete = 1,
        Direct = 2
    }
}
