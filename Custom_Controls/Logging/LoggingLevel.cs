namespace Custom_Controls.Logging
{
    /// <summary>
    /// The logging levels as stored in the registry value Level.
    /// </summary>
    public enum LoggingLevel
    {
        Warning = 0,
        Debug = 1
    }
}
