using System.Collections.Generic;

namespace Beldemex.Library.RegistryAccess.Scanning
{
    /// <summary>
    /// A session that uses the scanning server, with the scanners its client brings.
    /// </summary>
    public class User
    {
        public int SessionId { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public List<ServerScanner> ClientScanners { get; } = new List<ServerScanner>();
    }
}
