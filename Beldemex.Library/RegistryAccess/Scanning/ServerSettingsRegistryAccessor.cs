using System;
using System.Threading.Tasks;
using Microsoft.Win32;
using Beldemex.Library.DataAccess;

namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// The scanning server's settings under HKLM\SOFTWARE\Beldemex\Scanning\Server, which the
    /// server writes when it is installed.
    /// </summary>
    public class ServerSettingsRegistryAccessor : IDataProvider<ScanningServerSettings>
    {
        private const string KEY_PATH = "SOFTWARE\\Beldemex\\Scanning\\Server";

        /// <summary>
        /// Throws InvalidOperationException when the server's key is missing.
        /// </summary>
        public async Task<ScanningServerSettings> Load()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KEY_PATH))
            {
                if (key == null)
                    throw new InvalidOperationException("HKLM\\" + KEY_PATH + " is missing.");

                var settings = new ScanningServerSettings
                {
                    Version = await Utilities.GetValueAsync<string>(key, "Version", string.Empty),
                    Port = await Utilities.GetValueAsync<int>(key, "Port", 0)
                };
                settings.IsDirty = false;
                return settings;
            }
        }

        /// <summary>
        /// Writes the port; the version stays the server's own. Returns false on failure.
        /// </summary>
        public async Task<bool> Save(ScanningServerSettings settings)
        {
            try
            {
                using (RegistryKey key = await Utilities.CreateSubKeyAsync(KEY_PATH, true))
                {
                    await Utilities.SetValueAsync(key, "Port", settings.Port);
                }
                settings.IsDirty = false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
