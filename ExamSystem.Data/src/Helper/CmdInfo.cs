using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 本机网络信息
    /// </summary>
    public class CmdInfo
    {
        /// <summary>
        /// 已启用网卡的 IPv4 地址（不含回环）
        /// </summary>
        public static List<string> GetIp()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.Address.ToString()).ToList();
        }

        /// <summary>
        /// 已启用网卡的 MAC 地址，如 00-15-5D-01-02-03
        /// </summary>
        public static List<string> GetMacByNetworkInterface()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().GetAddressBytes())
                .Where(b => b.Length > 0)
                .Select(b => string.Join("-", b.Select(x => x.ToString("X2")))).ToList();
        }
    }
}
