/*
 * Declares the user32 message functions, two window-message numbers and the COPYDATASTRUCT layout.
 * frmMain.WndProc uses these types to unpack the WM_COPYDATA notifications it receives.
 */
using System;
using System.Runtime.InteropServices;

namespace SetupDrivers
{
    class WIN32
    {
        [DllImport("user32.dll", SetLastError=false)]
        public static extern int SendMessage(IntPtr hwnd, int msg, int wparam, int lparam);

        [DllImport("user32.dll", SetLastError = false)]
        public static extern int PostMessage(IntPtr hwnd, int msg, int wparam, int lparam);

        [DllImport("user32.dll", SetLastError = false)]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern uint RegisterWindowMessage(String lpString);

        public static uint WM_COPYDATA = 0x4A;
        public static uint WM_USER = 0x400;    // 2^10

        // http://msdn2.microsoft.com/en-us/library/ms649009(VS.85).aspx
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// All three members are 32-bit ints, so lpData holds the pointer as an int; frmMain
            /// wraps it back into an IntPtr before copying from it.
            /// </summary>
            public int dwData;
            public int cbData;
            public int lpData;
        }
    }
}
