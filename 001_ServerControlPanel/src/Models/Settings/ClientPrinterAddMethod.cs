namespace Server_Control_Panel.Models.Settings
{
    /// <summary>
    /// Which client printers are added, stored as the number in QueryMethod.
    /// </summary>
    public enum ClientPrinterAddMethod
    {
        None = 0,
        All = 1,
        Default = 2,
        Number = 3
    }
}
