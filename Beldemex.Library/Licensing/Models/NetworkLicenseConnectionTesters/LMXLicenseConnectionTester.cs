using System.Threading.Tasks;
using Beldemex.Library.NetworkLicenseConnectionTesters;
using XFormation;

namespace Beldemex.Library.Licensing.Models.NetworkLicenseConnectionTesters
{
    /// <summary>
    /// Asks the licence server through the licensing client library.
    /// </summary>
    public class LMXLicenseConnectionTester : INetworkLicenseConnectionTester
    {
        public Task<bool> TestConnectionAsync(string licenseServer)
        {
            // The licence client runs on a pool thread so the caller's thread is not blocked.
            return Task.Run(() =>
            {
                // A new client is created and initialised for every test; nothing is shared
                // between calls.
                var lmx = new LMX();
                lmx.Init();
                return lmx.Connect(licenseServer);
            });
        }
    }
}
