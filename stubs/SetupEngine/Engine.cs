// Stand-in for SetupDrivers' native driver install/uninstall engine (a device host). It installs
// and removes nothing. After each Init call it reports the stage to the registered window the way
// the engine does, with a WM_COPYDATA whose dwData is the stage's ..._Begun and then ..._Completed
// and whose payload is the setup code. There is no user32 under Mono, so the message is handed to
// the window's own message handler on its UI thread.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SetupDrivers
{
    public static class Engine
    {
        private static IntPtr m_hwndUninstall = IntPtr.Zero;
        private static IntPtr m_hwndInstall = IntPtr.Zero;
        private static IntPtr m_Payload = IntPtr.Zero;

        public static int RegisterMainFormHwndWithUninstallEngine(IntPtr hwnd)
        {
            m_hwndUninstall = hwnd;
            return (Control.FromHandle(hwnd) == null) ? 1 : 0;
        }

        public static int RegisterMainFormHwndWithInstallEngine(IntPtr hwnd)
        {
            m_hwndInstall = hwnd;
            return (Control.FromHandle(hwnd) == null) ? 1 : 0;
        }

        public static int InitEngine_UninstallDrivers(int mode)
        {
            return RunStage(m_hwndUninstall, mode, WMCopyDataType_Setup.UninstallDrivers_Begun, WMCopyDataType_Setup.UninstallDrivers_Completed);
        }

        public static int InitEngine_InstallDrivers(int mode)
        {
            return RunStage(m_hwndInstall, mode, WMCopyDataType_Setup.InstallDrivers_Begun, WMCopyDataType_Setup.InstallDrivers_Completed);
        }

        private static int RunStage(IntPtr hwnd, int mode, WMCopyDataType_Setup begun, WMCopyDataType_Setup completed)
        {
            Control window = Control.FromHandle(hwnd);
            if (window == null || !MapPayload())
                return 1;
            Thread worker = new Thread(delegate ()
            {
                Notify(window, begun, mode);
                // The time the engine's driver work would take.
                Thread.Sleep(3000);
                Notify(window, completed, mode);
            });
            worker.IsBackground = true;
            worker.Start();
            return 0;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

        [DllImport("libc", SetLastError = true)]
        private static extern int munmap(IntPtr addr, UIntPtr length);

        /// <summary>
        /// The form rebuilds lpData from a signed 32-bit int, so the payload must lie below 2 GB.
        /// Its page is mapped (PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS) at an address
        /// hint there, which the kernel takes on any processor when that range is free. A failed
        /// map, or a page put elsewhere, fails the stage.
        /// </summary>
        private static bool MapPayload()
        {
            for (long hint = 0x10000000; m_Payload == IntPtr.Zero && hint < 0x80000000; hint += 0x10000000)
            {
                IntPtr page = mmap(new IntPtr(hint), (UIntPtr)4096, 0x3, 0x2 | 0x20, -1, IntPtr.Zero);
                if (page.ToInt64() > 0 && page.ToInt64() < int.MaxValue)
                    m_Payload = page;
                else if (page.ToInt64() != -1)
                    munmap(page, (UIntPtr)4096);
            }
            return m_Payload != IntPtr.Zero;
        }

        /// <summary>
        /// Sends one notification and waits until the window has handled it, as SendMessage does.
        /// </summary>
        private static void Notify(Control window, WMCopyDataType_Setup kind, int mode)
        {
            Marshal.WriteInt32(m_Payload, mode);

            WIN32.COPYDATASTRUCT cds = new WIN32.COPYDATASTRUCT();
            cds.dwData = (int)kind;
            cds.cbData = 4;
            cds.lpData = m_Payload.ToInt32();
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WIN32.COPYDATASTRUCT)));
            try
            {
                Marshal.StructureToPtr(cds, lParam, false);
                window.Invoke((MethodInvoker)delegate ()
                {
                    Message m = Message.Create(window.Handle, (int)WIN32.WM_COPYDATA, IntPtr.Zero, lParam);
                    window.WindowTarget.OnMessage(ref m);
                });
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
        }
    }
}
