// Stand-in for the scanner engine (EagleEngine.dll behind IfxEagleEngine): a plain engine that
// keeps the settings its simulation uses and raises the message flags the poll thread reads. No
// adapter is ever present, so initialisation and acquisition run only in its simulation (demo)
// mode, where each sweep blasts every channel of the band and reports the rate reached, in bytes
// per second.
using System;
using System.Threading;
using CalvaTro;

namespace EvvaVel
{
    public class IfxEagleEngine
    {
        private enum WM
        {
            AIRHORN_SCAN_RESULTS, AIRHORN_UPDATE_PROGRESSBAR, AIRHORN_SCAN_BEGUN, AIRHORN_SCAN_COMPLETED,
            NEW_PING_DATA_IS_READY, NEW_BLAST_DATA_IS_READY, INITIALIZATION_COMPLETED_SUCCESSFULLY,
            FORCE_SHUTDOWN, HIDE_SPLASH_ON_INITIALIZATION_ERROR, FAILED_TO_INITIALIZE_DEVICE,
            UPDATE_SPLASH, CHANGE_NETWORK_TYPE, Count
        }

        private static readonly int[] s_aiWM = new int[(int)WM.Count];
        private static readonly object s_oLock = new object();
        private static IfxEagleEngine s_oThisInstance = new IfxEagleEngine();

        private static int s_iDemoMode, s_iIsAppClosing, s_nConnections;
        private static int s_iPacketSize = 32768, s_iLoops = 1;
        private static volatile int s_iProgressPercent, s_nSweeps;
        private static int[] s_aiLastSweep = new int[0];
        private static Thread s_thdDaq;
        private static volatile bool s_bDaqRunning;

        public static IfxEagleEngine ThisInstance
        {
            get { return s_oThisInstance; }
        }

        private static int Get(WM e) { return Volatile.Read(ref s_aiWM[(int)e]); }
        private static void Set(WM e, int i) { Volatile.Write(ref s_aiWM[(int)e], i); }

        public static int Get_WM_AIRHORN_SCAN_RESULTS() { return Get(WM.AIRHORN_SCAN_RESULTS); }
        public static void Set_WM_AIRHORN_SCAN_RESULTS(int i) { Set(WM.AIRHORN_SCAN_RESULTS, i); }
        public static int Get_WM_AIRHORN_UPDATE_PROGRESSBAR() { return Get(WM.AIRHORN_UPDATE_PROGRESSBAR); }
        public static void Set_WM_AIRHORN_UPDATE_PROGRESSBAR(int i) { Set(WM.AIRHORN_UPDATE_PROGRESSBAR, i); }
        public static int Get_WM_AIRHORN_SCAN_BEGUN() { return Get(WM.AIRHORN_SCAN_BEGUN); }
        public static void Set_WM_AIRHORN_SCAN_BEGUN(int i) { Set(WM.AIRHORN_SCAN_BEGUN, i); }
        public static int Get_WM_AIRHORN_SCAN_COMPLETED() { return Get(WM.AIRHORN_SCAN_COMPLETED); }
        public static void Set_WM_AIRHORN_SCAN_COMPLETED(int i) { Set(WM.AIRHORN_SCAN_COMPLETED, i); }
        public static int Get_WM_NEW_PING_DATA_IS_READY() { return Get(WM.NEW_PING_DATA_IS_READY); }
        public static void Set_WM_NEW_PING_DATA_IS_READY(int i) { Set(WM.NEW_PING_DATA_IS_READY, i); }
        public static int Get_WM_NEW_BLAST_DATA_IS_READY() { return Get(WM.NEW_BLAST_DATA_IS_READY); }
        public static void Set_WM_NEW_BLAST_DATA_IS_READY(int i) { Set(WM.NEW_BLAST_DATA_IS_READY, i); }
        public static int Get_WM_INITIALIZATION_COMPLETED_SUCCESSFULLY() { return Get(WM.INITIALIZATION_COMPLETED_SUCCESSFULLY); }
        public static void Set_WM_INITIALIZATION_COMPLETED_SUCCESSFULLY(int i) { Set(WM.INITIALIZATION_COMPLETED_SUCCESSFULLY, i); }
        public static int Get_WM_FORCE_SHUTDOWN() { return Get(WM.FORCE_SHUTDOWN); }
        public static void Set_WM_FORCE_SHUTDOWN(int i) { Set(WM.FORCE_SHUTDOWN, i); }
        public static int Get_WM_HIDE_SPLASH_ON_INITIALIZATION_ERROR() { return Get(WM.HIDE_SPLASH_ON_INITIALIZATION_ERROR); }
        public static int Get_WM_FAILED_TO_INITIALIZE_DEVICE() { return Get(WM.FAILED_TO_INITIALIZE_DEVICE); }
        public static int Get_WM_UPDATE_SPLASH() { return Get(WM.UPDATE_SPLASH); }
        // The simulator never switches an adapter's network type, so this flag stays 0.
        public static int Get_WM_CHANGE_NETWORK_TYPE() { return Get(WM.CHANGE_NETWORK_TYPE); }

        /// <summary>Starts a new engine session: the flags and the closing state are cleared.</summary>
        public void ExecInitializer()
        {
            StopDaq();
            Array.Clear(s_aiWM, 0, s_aiWM.Length);
            s_iIsAppClosing = 0;
        }

        public void ExecWinMain(IntPtr hwndMainForm) { }

        public void ExecTerminate()
        {
            s_iIsAppClosing = 1;
            StopDaq();
        }

        public bool RunInitMode() { return StartInit(); }
        public bool RunIMMITestMode(int iTestId) { return StartInit(); }
        public bool RunPacCapTestMode(int iTestId) { return StartInit(); }
        public static void RunMinimalInitMode() { StartInit(); }

        /// <summary>
        /// Only the simulated device initialises (in about two seconds, reporting its progress);
        /// without it the engine flags the failure at once.
        /// </summary>
        private static bool StartInit()
        {
            Set(WM.INITIALIZATION_COMPLETED_SUCCESSFULLY, 0);
            s_iProgressPercent = 0;
            if (s_iDemoMode == 0)
            {
                Set(WM.FAILED_TO_INITIALIZE_DEVICE, 1);
                Set(WM.HIDE_SPLASH_ON_INITIALIZATION_ERROR, 1);
                return false;
            }
            Set(WM.UPDATE_SPLASH, 1);
            new Thread(delegate ()
            {
                for (int i = 1; i <= 20 && s_iIsAppClosing == 0; i++)
                {
                    Thread.Sleep(100);
                    s_iProgressPercent = i * 5;
                }
                Set(WM.UPDATE_SPLASH, 0);
                if (s_iIsAppClosing == 0) Set(WM.INITIALIZATION_COMPLETED_SUCCESSFULLY, 1);
            }) { IsBackground = true }.Start();
            return true;
        }

        public static bool InitNONImmi() { return s_iDemoMode != 0; }
        public static int Supports80211A() { return s_iDemoMode; }

        /// <summary>
        /// The engine's registration check stays refusing: it passes in demo mode only, whatever
        /// cipher and code it was handed (so it keeps neither).
        /// </summary>
        public static int CompareHashes()
        {
            return (s_iDemoMode != 0) ? 1 : 0;
        }

        public bool VerifyPhysicalMacAddress(string strMacAddress) { return false; }
        public void CallSetComputedEncryptedCipher(string strCipher) { }
        public void CallSetUserRegistrationCode(string strCode) { }
        public static void EnableDemoMode(int iTrueFalse) { s_iDemoMode = iTrueFalse; }
        public static void SetActiveServiceName(string strServiceName) { }
        public static void CurrentSplashScreen(uint hwndSplash) { }
        public static void SetConnectionNames(string[] astrNames, int nNames) { s_nConnections = nNames; }
        public static void SetIsAppClosing(int iTrueFalse) { s_iIsAppClosing = iTrueFalse; }
        public static void SetIsIMMIApplication(int iTrueFalse) { }
        public static void SetPacketSizePerIteration(int i) { s_iPacketSize = i; }
        public static void SetLoopsPerIteration(int i) { s_iLoops = i; }
        public static void SetMaxPingDelayMsec(int i) { }

        public static void eagle_EnableDebugLogFile(int iTrueFalse, string strBaseLogFilename) { }

        /// <summary>Clears the 802.11 session before a re-initialisation.</summary>
        public static void Cleanup80211()
        {
            StopDaq();
            Set(WM.INITIALIZATION_COMPLETED_SUCCESSFULLY, 0);
        }

        // A channel blast takes about this long on a clean channel (1 packet size per loop).
        private const double BLAST_SECONDS_24X = 0.25, BLAST_SECONDS_5X = 0.045;

        public static void RunDataAcquisition24xMode(int iStartChannel) { StartDaq(false, 0, 0, WM.NEW_BLAST_DATA_IS_READY); }
        public static void RunDataAcquisition5xMode(int iStartChannel) { StartDaq(false, 0, 0, WM.NEW_BLAST_DATA_IS_READY); }

        /// <summary>The simulator sweeps the whole band from its first channel.</summary>
        public static void RunDataAcquisitionSimulatorMode_24x(int iStartChannel)
        {
            StartDaq(true, DataGlobals.MAX_EAGLE24x_CHANNELS, BLAST_SECONDS_24X, WM.NEW_BLAST_DATA_IS_READY);
        }

        public static void RunDataAcquisitionSimulatorMode_5x(int iStartChannel)
        {
            StartDaq(true, DataGlobals.MAX_EAGLE5x_CHANNELS, BLAST_SECONDS_5X, WM.NEW_BLAST_DATA_IS_READY);
        }

        /// <summary>Pings each named connection; the simulator has none of its own.</summary>
        public static void RunWifiGaugeMode()
        {
            StartDaq(true, s_nConnections, BLAST_SECONDS_24X, WM.NEW_PING_DATA_IS_READY);
        }

        public static void PauseEagleEngineDAQ(int iIsFormClosing) { StopDaq(); }

        // Completed sweeps and the values of the last one (read by the client and the log writers).
        public static int GetTransmitCounter() { return s_nSweeps; }
        public static int GetProgressPercent() { return s_iProgressPercent; }
        public static int GetBlastChannelCount() { lock (s_oLock) return s_aiLastSweep.Length; }
        public static int GetChannelBlastData(int iChannel) { lock (s_oLock) return s_aiLastSweep[iChannel]; }
        public static int GetPingAdapterCount() { return GetBlastChannelCount(); }
        public static int GetAdapterPingData(int iAdapter) { return GetChannelBlastData(iAdapter); }

        private static void StartDaq(bool bSimulator, int nItems, double dBlastSeconds, WM eReady)
        {
            StopDaq();
            if (!bSimulator || s_iDemoMode == 0 || nItems < 1) return;   // no adapter to acquire from
            s_bDaqRunning = true;
            s_thdDaq = new Thread(delegate () { Sweep(nItems, dBlastSeconds, eReady); }) { IsBackground = true };
            s_thdDaq.Start();
        }

        private static void StopDaq()
        {
            s_bDaqRunning = false;
            Thread thd = s_thdDaq;
            if (thd != null && thd != Thread.CurrentThread) thd.Join();
            s_thdDaq = null;
        }

        /// <summary>
        /// Blasts one channel every 100 ms. A channel's rate is the bytes sent over the time the
        /// blast took, which random interference stretches; every third channel is busier.
        /// </summary>
        private static void Sweep(int nItems, double dBlastSeconds, WM eReady)
        {
            Random rnd = new Random();
            int[] aiSweep = new int[nItems];
            while (s_bDaqRunning)
            {
                Set(WM.AIRHORN_SCAN_BEGUN, 1);
                for (int i = 0; i < nItems && s_bDaqRunning; i++)
                {
                    Thread.Sleep(100);
                    double dSeconds = dBlastSeconds * (1 + rnd.NextDouble() * (i % 3 == 2 ? 2.0 : 0.4));
                    aiSweep[i] = (int)(s_iPacketSize * (double)s_iLoops / dSeconds);
                    s_iProgressPercent = 100 * (i + 1) / nItems;
                    Set(eReady, 1);
                    Set(WM.AIRHORN_UPDATE_PROGRESSBAR, 1);
                }
                if (!s_bDaqRunning) break;
                lock (s_oLock)
                {
                    s_aiLastSweep = (int[])aiSweep.Clone();
                    s_nSweeps++;
                }
                Set(WM.AIRHORN_SCAN_COMPLETED, 1);
                Set(WM.AIRHORN_SCAN_RESULTS, 1);
            }
        }
    }
}
