using System;
using System.Runtime.InteropServices;

namespace PCLink7
{
    /// <summary>
    /// user32 functions that take the Close item off a window's system menu.
    /// </summary>
    public class DllApi
    {
        public const int SC_CLOSE = WINDOWS_DEF.SC_CLOSE;
        public const int WM_SYSCOMMAND = WINDOWS_DEF.WM_SYSCOMMAND;

        public enum SystemMenu : uint
        {
            SC_CLOSE = WINDOWS_DEF.SC_CLOSE,
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        [DllImport("user32.dll")]
        public static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);
    }
}
