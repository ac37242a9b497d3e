// Stand-in for the licensing client library (XFormation.LMX), which is not available here.
// It computes this machine's host ids for real; a licence server is never reached: every
// connection it is asked for is refused.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace XFormation
{
    public enum LMX_HOSTID_TYPE
    {
        LMX_HOSTID_TYPE_DEFAULT,
        LMX_HOSTID_TYPE_ETHER,
        LMX_HOSTID_TYPE_LICXH_HOSTNAME
    }

    public class LMX
    {
        public void Init()
        {
        }

        /// <summary>
        /// Writes the host id of the given type into hostid; leaves it unchanged when this machine
        /// has none of that type.
        /// </summary>
        public void HostidSimple(LMX_HOSTID_TYPE type, ref string hostid)
        {
            switch (type)
            {
                case LMX_HOSTID_TYPE.LMX_HOSTID_TYPE_LICXH_HOSTNAME:
                    hostid = Dns.GetHostName();
                    break;
                case LMX_HOSTID_TYPE.LMX_HOSTID_TYPE_ETHER:
                    hostid = FirstMacAddress() ?? hostid;
                    break;
                default:
                    // A stable id for this machine: the first eight bytes of the SHA-1 of its
                    // host name and MAC address.
                    using (var sha = SHA1.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Dns.GetHostName() + FirstMacAddress()));
                        hostid = string.Concat(hash.Take(8).Select(b => b.ToString("X2")));
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks the licence server for a connection. No licence server is reachable through this
        /// stand-in, so the answer is always a refusal.
        /// </summary>
        public bool Connect(string licenseServer)
        {
            return false;
        }

        private static string FirstMacAddress()
        {
            var card = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6);
            return card == null ? null : string.Join(":", card.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }
    }
}
