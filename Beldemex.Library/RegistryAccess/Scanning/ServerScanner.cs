namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// A client's scanner as the scanning server offers it.
    /// </summary>
    public class ServerScanner
    {
        public string FriendlyName { get; set; }
    }
}
