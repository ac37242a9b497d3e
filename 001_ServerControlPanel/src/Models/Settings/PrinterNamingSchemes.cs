namespace Server_Control_Panel.Models.Settings
{
    /// <summary>
    /// How printer names are built, stored as the number in NamingScheme.
    /// </summary>
    public enum PrinterNamingSchemes
    {
        NameMachine = 1,
        MachineName = 3,
        NameUser = 6,
        UserName = 7,
        Custom = 100
    }
}
