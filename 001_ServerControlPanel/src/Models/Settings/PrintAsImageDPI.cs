namespace Server_Control_Panel.Models.Settings
{
    /// <summary>
    /// The resolution for printing as an image, in the order of the registry codes 20 to 26.
    /// </summary>
    public enum PrintAsImageDPI
    {
        SameAsPrinter,
        DraftFax,
        FineFax,
        dpi75,
        dpi150,
        dpi300,
        dpi600
    }
}
