/*
 * Finds icons through the Windows shell. For a window handle, it looks up the owning process,
 * takes its main module's file and asks the shell for that file's small icon. File paths can also
 * be queried directly for the small or large variant. Every lookup goes through GetIcon, which
 * copies the shell's icon into a managed Icon and frees the native one. A zero process id or a
 * failed shell call yields null.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

namespace NKnobMan
{
    public class IconHelper
    {
        /// <summary>
        /// Returns null when the handle maps to no process id; the Process object is disposed once
        /// the module path has been read.
        /// </summary>
        public static Icon GetApplicationIconFromHandle(IntPtr handle)
        {
            uint processId = 0;
            Icon icon = null;
            Win32.GetWindowThreadProcessId(handle, out processId);
            if (processId != 0)
            {
                using (Process p = Process.GetProcessById((int)processId))
                    icon = GetSmallIcon(p.MainModule.FileName);
            }

            return icon;
        }

        public static Icon GetSmallIcon(string fileName)
        {
            return GetIcon(fileName, Win32.SHGFI_SMALLICON);
        }

        public static Icon GetLargeIcon(string fileName)
        {
            return GetIcon(fileName, Win32.SHGFI_LARGEICON);
        }

        /// <summary>
        /// Layout must match the native shell structure field for field, including the fixed 260-
        /// and 80-character buffers, because Marshal.SizeOf of this struct is passed as the buffer
        /// size.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private static Icon GetIcon(string fileName, uint flags)
        {
            var shinfo = new SHFILEINFO();
            var result = Win32.SHGetFileInfo(fileName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo),
                Win32.SHGFI_ICON | flags);
            if (result == IntPtr.Zero)
                return null;
            // Clone makes an icon that owns its own handle, which an icon from FromHandle does
            // not; that lets the native handle be destroyed next without invalidating the returned
            // icon.
            Icon icon = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);
            return icon;
        }

        [Flags]
        public enum ProcessAccess
        {
            /// <summary>
            /// AllAccess is the bitwise OR of the eight flags below, not a separate value.
            /// </summary>
            AllAccess = (CreateThread | DuplicateHandle | QueryInformation | SetInformation | Terminate | VMOperation |
                         VMRead | VMWrite | Synchronize),

            CreateThread = 0x0002,

            DuplicateHandle = 0x0040,

            QueryInformation = 0x0400,

            SetInformation = 0x0200,

            Terminate = 0x0001,

            VMOperation = 0x0008,

            VMRead = 0x0010,

            VMWrite = 0x0020,

            Synchronize = 0x100000
        }
    }
}
