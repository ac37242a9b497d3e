using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Win32;
using Beldemex.Library.DataAccess;

namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// The sessions the scanning service records under HKLM\SOFTWARE\Beldemex\Scanning\Users: a
    /// subkey per session id with the values UserName and MachineName, and Scanners\&lt;n&gt; with
    /// the value FriendlyName.
    /// </summary>
    public class UsersRegistryAccessor : IDataSource<IEnumerable<User>>
    {
        private const string KEY_PATH = "SOFTWARE\\Beldemex\\Scanning\\Users";

        public async Task<IEnumerable<User>> Load()
        {
            var users = new List<User>();
            using (RegistryKey usersKey = await Utilities.CreateSubKeyAsync(KEY_PATH, false))
            {
                foreach (string sessionId in usersKey.GetSubKeyNames())
                {
                    using (RegistryKey userKey = usersKey.OpenSubKey(sessionId))
                    using (RegistryKey scannersKey = userKey.OpenSubKey("Scanners"))
                    {
                        var user = new User
                        {
                            SessionId = int.Parse(sessionId),
                            UserName = await Utilities.GetValueAsync<string>(userKey, "UserName", string.Empty),
                            MachineName = await Utilities.GetValueAsync<string>(userKey, "MachineName", string.Empty)
                        };
                        foreach (string scanner in scannersKey?.GetSubKeyNames() ?? new string[0])
                        {
                            using (RegistryKey scannerKey = scannersKey.OpenSubKey(scanner))
                            {
                                user.ClientScanners.Add(new ServerScanner { FriendlyName = await Utilities.GetValueAsync<string>(scannerKey, "FriendlyName", string.Empty) });
                            }
                        }
                        users.Add(user);
                    }
                }
            }
            return users;
        }
    }
}
