/*
 * Declares the Windows API functions and constants the library calls: shell icon lookup, icon
 * destruction, mapping a window to its process, and reading and writing window text. The text
 * functions carry the whole KnobMan command channel. SendMessage with WM_SETTEXT sends a command,
 * and GetWindowTextLength with GetWindowText reads the reply from the title.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NKnobMan
{
    internal class Win32
    {
        public const uint SHGFI_ICON = 0x000000100; // get icon

        /// <summary>
        /// The large-icon flag is zero, so combining it with SHGFI_ICON leaves the shell's default
        /// size.
        /// </summary>
        public const uint SHGFI_LARGEICON = 0x000000000; // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001; // get small icon

        /// <summary>
        /// Standard message that replaces a window's text; the string overload of SendMessage
        /// passes the command as lParam.
        /// </summary>
        internal const int WM_SETTEXT = 0x000C;

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref IconHelper.SHFILEINFO psfi,
            uint cbSizeFileInfo, uint uFlags);

        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);


        /// <summary>
        /// CharSet.Auto selects the Unicode variants on current Windows, so the command string is
        /// sent as UTF-16.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, string lParam);


        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)
        ]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetWindowText(IntPtr hwnd, String lpString);

        /// <summary>
        /// Native code calls this delegate during EnumWindows, so it must stay reachable for the
        /// whole call; returning false stops the enumeration.
        /// </summary>
        public delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);
    }
}
