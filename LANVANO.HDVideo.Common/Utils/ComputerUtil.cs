using System.Linq;
using System.Net.NetworkInformation;

namespace LANVANO.HDVideo.Common.Utils
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public class ComputerUtil
    {
        private static volatile ComputerUtil m_Instance = null;
        private static readonly object lockHelper = new object();

        private ComputerUtil()
        {
            // 第一个已启用、非回环网卡的MAC地址，形如 00-0C-29-AB-CD-EF
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            MacAddress = nic == null ? string.Empty : string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }

        public static ComputerUtil Instance()
        {
            if (m_Instance == null)
            {
                lock (lockHelper)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new ComputerUtil();
                    }
                }
            }
            return m_Instance;
        }

        /// <summary>
        /// MAC地址
        /// </summary>
        public string MacAddress { get; private set; }
    }
}
