using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Helper;

namespace Ixrolia.Modules.DeveloperOptions
{
    public static class HttpClientExtensions
    {
        /// <summary>
        /// Whether the device is on the company's network: the API host it talks to has a loopback
        /// or private address (10/8, 172.16/12, 192.168/16), as the office's hosts have.
        /// </summary>
        public static async Task<bool> CheckLocalNetwork()
        {
            try
            {
                var host = new Uri(EnvironmentManager.GetBaseUrl(ApiType.Mobile)).Host;
                var addresses = await Dns.GetHostAddressesAsync(host);
                return addresses.Any(x => IPAddress.IsLoopback(x) || x.AddressFamily == AddressFamily.InterNetwork && IsPrivate(x.GetAddressBytes()));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool IsPrivate(byte[] ip) => ip[0] == 10 || ip[0] == 172 && ip[1] >= 16 && ip[1] < 32 || ip[0] == 192 && ip[1] == 168;
    }
}
