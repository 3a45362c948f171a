using Microsoft.Win32;

namespace LANVANO.HDVideo.Common.Utils
{
    public class RegistryUtil
    {
        /// <summary>
        /// 注册表项是否存在
        /// </summary>
        /// <param name="strFullPath">以根键开头的完整路径，如 HKEY_LOCAL_MACHINE\SOFTWARE\...</param>
        public static bool IsRegistryExist(string strFullPath)
        {
            int index = strFullPath.IndexOf('\\');
            string strHive = index < 0 ? strFullPath : strFullPath.Substring(0, index);
            string strSubKey = index < 0 ? string.Empty : strFullPath.Substring(index + 1);

            RegistryKey root;
            switch (strHive)
            {
                case "HKEY_CLASSES_ROOT":
                    root = Registry.ClassesRoot;
                    break;
                case "HKEY_CURRENT_USER":
                    root = Registry.CurrentUser;
                    break;
                case "HKEY_LOCAL_MACHINE":
                    root = Registry.LocalMachine;
                    break;
                default:
                    return false;
            }

            using (RegistryKey key = root.OpenSubKey(strSubKey))
            {
                return key != null;
            }
        }
    }
}
