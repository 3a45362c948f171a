using System.IO;

namespace LANVANO.HDVideo.Common.Utils
{
    public class FileUtil
    {
        /// <summary>
        /// 检查文件所在目录是否存在
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="isCreate">目录不存在时是否创建</param>
        /// <returns>目录可用时为true</returns>
        public static bool CheckFilePath(string path, bool isCreate)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            string dir = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(dir))
            {
                return false;
            }

            if (!Directory.Exists(dir))
            {
                if (!isCreate)
                {
                    return false;
                }
                Directory.CreateDirectory(dir);
            }
            return true;
        }
    }
}
