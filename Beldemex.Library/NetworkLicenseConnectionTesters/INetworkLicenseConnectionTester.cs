using System.Threading.Tasks;

namespace Beldemex.Library.NetworkLicenseConnectionTesters
{
    /// <summary>
    /// Tells whether a network licence server accepts a connection.
    /// </summary>
    public interface INetworkLicenseConnectionTester
    {
        Task<bool> TestConnectionAsync(string licenseServer);
    }
}
