using System.Runtime.InteropServices;
namespace LANVANO.HDVideo.Business.AntirecordingScreen.RDCheck
{
    public class RemoteDesktopCheck
    {
        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
        public extern static int GetSystemMetrics(int nIndex);

        /// <summary>
        ///  远程桌面
        /// </summary>
        /// <returns></returns>
        public static bool IsRemoteDeskTop()
        {
            // GetSystemMetrics returns nonzero for this index when the process runs in a remote
            // desktop session.
            return GetSystemMetrics(0x1000) != 0;
        }
    }
}
