using System;
using System.Runtime.InteropServices;

namespace LANVANO.HDVideo.Common.Utils
{
    /// <summary>
    /// user32.dll 接口
    /// </summary>
    public class WinAPI
    {
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        public static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);
    }
}
