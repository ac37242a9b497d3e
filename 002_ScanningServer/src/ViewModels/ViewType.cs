namespace ScanningServer.ViewModels
{
    /// <summary>
    /// The views that can be selected in the application.
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// Explicit values keep bound parameters stable if members are reordered.
        /// </summary>
        Configuration = 0,
        Profiles = 1,
        Users = 2,
        Licensing = 3,
        Logging = 4,
        About = 5
    }
}
