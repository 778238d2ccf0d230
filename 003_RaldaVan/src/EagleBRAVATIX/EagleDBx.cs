/*
 * Runs the startup, reset and shutdown sequence that connects a WinForms client to the native
 * engine wrappers IfxEagleEngine and IfxW32N55, and offers helpers for recording logs. Open or
 * SimpleOpen first maps the app kind to an INI file and sets Authorizor.TheRunningApp, which every
 * later switch in this class reads. It then creates the engine objects, runs a security check for
 * most app kinds, shows the matching splash form, starts one message-polling thread and calls
 * InitEagleEngine. For most app kinds InitEagleEngine returns after starting a BackgroundWorker
 * whose OnDoWork waits on Globals.IsAirhornInitCompleted, and OnCompleted sends any failure to
 * HandleResult_InitEagleEngine. Nearly all state is static, so every instance shares the engine,
 * client form, poller and mode.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Runtime;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using CalvaTro;
using OleDbBRAVATIX;
using WlanBRAVATIX;
using EvvaVel;
using MyEncryption;

namespace EagleBRAVATIX
{
    public partial class EagleDBx : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Static re-entry flag for timerMaster_Tick, shared by all instances because each
        /// constructed control registers its own tick handler on the shared timer.
        /// </summary>
        private static bool s_bCurrentlyInside_timerMaster = false;

        /// <summary>
        /// Stays false until OnDoWork finishes a full init, then takes its value from
        /// IfxEagleEngine.Supports80211A.
        /// </summary>
        protected static bool m_bSupports80211a = false;
        /// <summary>
        /// Chooses between the 24x and 5x acquisition calls in StartDaq; it starts in 24x mode.
        /// </summary>
        protected static EagleMode m_bCurrentEagleMode = EagleMode.Eagle24xMode;
        /// <summary>
        /// Public field. Writing it directly leaves DataGlobals.IsFormClosing unchanged, which the
        /// IsFormClosing setter does not.
        /// </summary>
        public static bool m_bIsFormClosing = false;

        public static bool Supports80211a
        {
            get { return m_bSupports80211a; }
            set { m_bSupports80211a = value; }
        }

        public static EagleMode CurrentEagleMode
        {
            get { return m_bCurrentEagleMode; }
            set { m_bCurrentEagleMode = value; }
        }

        public static bool IsFormClosing
        {
            get { return m_bIsFormClosing; }
            set
            {
                // The setter keeps DataGlobals.IsFormClosing equal to this flag; Dispose sets both
                // to true through here.
                m_bIsFormClosing = value;
                DataGlobals.IsFormClosing = value;

            }
        }

        /// <summary>
        /// The form that receives the exit callback and is handed to the log writers. Open sets it
        /// and SimpleOpen clears it to null; the recording helpers refuse to start while it is
        /// null.
        /// </summary>
        private static ScannerForm m_formClient = null;

        public static ScannerForm ClientForm
        {
            get { return m_formClient; }
            set { m_formClient = value; }
        }

        /// <summary>
        /// Status callback that SimpleOpen passes to the security check; Open passes the client
        /// form's own callback instead.
        /// </summary>
        private static deltype01 m_callbackInitializationStatus = null;

        public static deltype01 Callback_InitializationStatus
        {
            get { return m_callbackInitializationStatus; }
            set { m_callbackInitializationStatus = value; }
        }

        /// <summary>
        /// Signature shared by the static EventHandler methods of the splash forms, so they can be
        /// run through Control.Invoke from another thread.
        /// </summary>
        private delegate int FormEventHandlerDelegate(EventHandlerCode eCode);
        /// <summary>
        /// Bound once per instance. OnDoWork and SoftResetEagleEngine pass these to the splash
        /// form's Invoke, so the splash update runs on that form's thread while the caller waits
        /// until it returns.
        /// </summary>
        private FormEventHandlerDelegate Splash2EventHandler = new FormEventHandlerDelegate(frmSplash2.EventHandler);
        private FormEventHandlerDelegate Splash3EventHandler = new FormEventHandlerDelegate(frmSplash3.EventHandler);
        private FormEventHandlerDelegate Splash4EventHandler = new FormEventHandlerDelegate(frmSplash4.EventHandler);
        private FormEventHandlerDelegate SplashMinimalEventHandler = new FormEventHandlerDelegate(frmSplashMinimal.EventHandler);

        /// <summary>
        /// Non-null once a polling thread has been started. Open and SimpleOpen start a new thread
        /// only while this is null, and TerminatePollForMessagesThread resets it, so repeated opens
        /// reuse the running poller.
        /// </summary>
        private static ThreadProcWrapper_PollForMessages m_threadWrapper = null;

        public static Thread m_thdPollForMessages = null;

        /// <summary>
        /// Holds the most recently constructed control; each constructor that gets past its checks
        /// overwrites it.
        /// </summary>
        private static EagleDBx m_controlParent = null;

        public static EagleDBx ParentControl
        {
            get { return m_controlParent; }
            set { m_controlParent = value; }
        }

        /// <summary>
        /// Filled from WLANInfo.Instance by the parameterless constructor, and by the other
        /// constructor only when bUseWLANInfo is true.
        /// </summary>
        private static WLANInfo m_WlanInfo = null;

        public static WLANInfo WlanInfo
        {
            get { return m_WlanInfo; }
            set { m_WlanInfo = value; }
        }

        // Globals
        public static Globals m_oGlobals = null;
        /// <summary>
        /// m_oGlobals and m_oDataGlobals are both set by InitGlobals from the Globals and
        /// DataGlobals singletons.
        /// </summary>
        public static DataGlobals m_oDataGlobals = null;

        /// <summary>
        /// Each InitGlobals call replaces these with new wrapper objects, so each Open starts from
        /// fresh instances. InitEagleEngine, OnDoWork and SoftResetEagleEngine call instance
        /// methods through m_oEagleEngine.
        /// </summary>
        public static IfxEagleEngine m_oEagleEngine = null;
        public static IfxW32N55 m_oW32N55IfxEngine = null;

        /// <summary>
        /// Only assigned in InitGlobals. This class reads the running app through the static
        /// Authorizor.TheRunningApp instead.
        /// </summary>
        private static Authorizor m_oAuthorizor = null;

        /// <summary>
        /// Timeout for the init wait loops in OnDoWork and SoftResetEagleEngine. 150000 ms is 150
        /// s, which gives about 1500 polls at the 100 ms sleep, or about 150 polls at the WifiGauge
        /// 1000 ms sleep. The field is public and writable, so a caller can change it before Open.
        /// </summary>
        public static int MAX_ELAPSED_MSEC_INITEAGLEENGINE_BEFORE_FAIL = 150000;

        /// <summary>
        /// Builds the control, hooks timerMaster_Tick into the shared MyTimer, captures WLANInfo
        /// and checks MyRawEther, then publishes itself as ParentControl. When
        /// ThisAssembly.Instance is null it returns before InitializeComponent, so the control
        /// stays unbuilt while the finally block still logs the end line.
        /// </summary>
        public EagleDBx()
        {
            try
            {
                if (ThisAssembly.Instance == null) return;

                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: EagleDBx contructor");

                InitializeComponent();

                // Initialize timer
                MyTimer o = MyTimer.Instance;
                // Each construction adds another handler to the shared timer, and nothing in this
                // class removes one, including Dispose.
                MyTimer.AddHandler(new TimerDelegate_OnTimedEventHandler(timerMaster_Tick));

                // My static instance of WLANClient
                m_WlanInfo = WLANInfo.Instance;

                // When MyRawEther reports a problem, the client is asked to exit. At construction
                // time this only has an effect if ClientForm was already set by an earlier Open,
                // because NotifyClient_ExitApp returns while it is null.
                if (!MyRawEther.IsAllOkay)
                {
                    // ERROR: unauthorized use
                    NotifyClient_ExitApp();
                }

                // Assigned last, so a constructor that returns early or throws leaves
                // ParentControl unchanged.
                ParentControl = this;
            }
            catch (Exception)
            {
                // Trap error since exception will be thrown when executing within the designer
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: EagleDBx contructor");
            }
        }

        /// <summary>
        /// Works like the parameterless constructor, except that the WLANInfo capture and the
        /// MyRawEther check run only when bUseWLANInfo is true. With false, m_WlanInfo keeps any
        /// value left by an earlier instance.
        /// </summary>
        public EagleDBx(bool bUseWLANInfo)
        {
            try
            {
                if (ThisAssembly.Instance == null) return;

                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: EagleDBx contructor");

                InitializeComponent();

                // Initialize timer
                MyTimer o = MyTimer.Instance;
                MyTimer.AddHandler(new TimerDelegate_OnTimedEventHandler(timerMaster_Tick));

                if (bUseWLANInfo)
                {
                    // My static instance of WLANClient
                    m_WlanInfo = WLANInfo.Instance;

                    if (!MyRawEther.IsAllOkay)
                    {
                        // ERROR: unauthorized use
                        NotifyClient_ExitApp();
                    }
                }

                ParentControl = this;
            }
            catch (Exception)
            {
                // Trap error since exception will be thrown when executing within the designer
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: EagleDBx contructor");
            }
        }

        /// <summary>
        /// Tick handler registered with MyTimer. The static flag makes a re-entrant tick return
        /// early, and the flag is cleared again before the method returns.
        /// </summary>
        private void timerMaster_Tick(object sender, EventArgs e)
        {
            if (s_bCurrentlyInside_timerMaster) return;

            s_bCurrentlyInside_timerMaster = true;
            s_bCurrentlyInside_timerMaster = false;
        }

        ///
        /// Thread-safe wrapper around Open
        ///
        public bool Open_ThreadSafe(WhichAppIsRunning eWhichAppIsRunning, bool bAppSupportsDemoMode, ScannerForm formClient)
        {
            bool bResult = false;

            // A missing or disposed client form gives false without touching any state.
            if ((formClient == null) || (formClient.IsDisposed)) return false;

            // Off the UI thread, the call is queued onto the form's thread and false is returned
            // at once. The result of that later Open is dropped, so a false here does not mean
            // Open failed.
            if (formClient.InvokeRequired)
            {
                formClient.BeginInvoke(new deltypeEagleOpen(Open_ThreadSafe), eWhichAppIsRunning, bAppSupportsDemoMode, formClient);
                return false;
            }

            // Exceptions from Open are swallowed and reported as false.
            try
            {
                bResult = Open(eWhichAppIsRunning, bAppSupportsDemoMode, formClient);
            }
            catch (Exception)
            {
            }

            return bResult;
        }

        /// <summary>
        /// Runs the full startup with a client form. It returns false if the security check fails
        /// or an exception escapes, and true otherwise, even when engine initialization fails,
        /// because that failure is handled by HandleResult_InitEagleEngine directly or later
        /// through OnCompleted.
        /// </summary>
        public bool Open(WhichAppIsRunning eWhichAppIsRunning, bool bAppSupportsDemoMode, ScannerForm formClient)
        {
            try
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: EagleDBx::Open");

                // Stored first so that NotifyClient_ExitApp and the recording helpers can reach
                // the form during and after startup.
                ClientForm = formClient;

                // Create DataFiles subfolder (if it doesn't already exist)
                Directory.CreateDirectory(Application.StartupPath + "\\DataFiles");

                // InitGlobals must come before InitEagleEngine, which calls through
                // m_oEagleEngine. InitINI sets Authorizor.TheRunningApp, which the lines below
                // read, and it loads values such as WhatToDoWithWZCService that InitEagleEngine
                // uses later.
                InitGlobals();
                InitINI(eWhichAppIsRunning);

                // Created before the app switch because the default branch runs its security check
                // through it; its static Active values also fill the splash labels.
                EvvaVel.RegistrationCode oRegistrationCode = new EvvaVel.RegistrationCode();

                // This copy of the running app is only correct because InitINI has already set
                // Authorizor.TheRunningApp.
                DataGlobals.ThisApp = MyEncryption.Authorizor.TheRunningApp;

                // Enable or Disable Debug Logging
                if (DataGlobals.DebugLogFile)
                {
                    // The same base name is passed to the log switches of both native modules.
                    string sDebugLogFilesBaseName = DebugLogger.GetBaseLogFileName();
                    string sDefaultLogFileFullname = DebugLogger.GetDefaultLogFileName();

                    // Delete any existing stale log files
                    if (File.Exists(sDefaultLogFileFullname))
                    {
                        // Only the default log file is removed before logging starts.
                        File.Delete(sDefaultLogFileFullname);
                    }

                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Initialize DebugLogger for EagleEngine module");

                    IfxEagleEngine.eagle_EnableDebugLogFile(1, sDebugLogFilesBaseName);

                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Initialize DebugLogger for W32N55ifx module");

                    IfxW32N55.w32n55ifx_EnableDebugLogFile(1, sDebugLogFilesBaseName);
                }

                // This switch uses the argument, while the splash switch below uses
                // Authorizor.TheRunningApp. The two differ only when InitINI mapped an unknown
                // value to WifiEagle.
                switch (eWhichAppIsRunning)
                {
                    case WhichAppIsRunning.WifiGauge:
                        {
                            // WifiGauge initializes the engine, dumps adapter info and passes the
                            // connection names and count of the 802.11 adapters to the engine,
                            // with no security check.
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            IfxW32N55.ThisInstance.EnumInfo_Dump();
                            IfxW32N55.ThisInstance.EnumInfo_SetConnectionNamesOf80211Adapters();
                            IfxEagleEngine.SetConnectionNames(DataGlobals.ConnectionNamesOf80211Adapters, (int)DataGlobals.Count_80211Adapters);
                        }
                        break;

                    case WhichAppIsRunning.GenericApp:
                        {
                            // GenericApp does the same initialization and dump, but skips the
                            // connection names and the security check.
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            IfxW32N55.ThisInstance.EnumInfo_Dump();
                        }
                        break;

                    default:
                        {
                            // Perform security check
                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: Perform Security Check");
                            // The check needs the form's callback, so with no client form it is
                            // not run and Open continues. A failed check returns false before any
                            // splash is shown or thread is started.
                            if (ClientForm != null)
                            {
                                if (!(oRegistrationCode.PerformSecurityCheck(new deltype01(ClientForm.Callback_InitializationStatus), null)))
                                {
                                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "*** ERROR: Perform Security Check failed");
                                    return false;
                                }
                            }
                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: Perform Security Check");
                        }
                        break;
                }

                // Show required splash screen
                switch (MyEncryption.Authorizor.TheRunningApp)
                {
                    case WhichAppIsRunning.WifiEagle:
                        {
                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Show splash screen");

                            // Each splash branch records its form in DataGlobals.CurrentSplashForm
                            // and passes its window handle to the engine before showing it.
                            // Reading Handle creates the window if it does not exist yet.
                            DataGlobals.CurrentSplashForm = frmSplash3.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplash3.Instance.Handle);

                            // In demo mode the labels show fixed simulator text instead of the
                            // registered device's name, service and MAC address.
                            if (ScannerControl.UserWishesToUseDemoMode)
                            {
                                frmSplash3.Instance.DeviceName = "Device Name:  Simulation Mode";
                                frmSplash3.Instance.ServiceName = "Service Name: \\DEVICE\\Simulator";
                                frmSplash3.Instance.MACAddress = "MAC Address:  00-00-00-00-00-00";
                            }
                            else
                            {
                                frmSplash3.Instance.DeviceName = "Device Name:  " + EvvaVel.RegistrationCode.ActiveDeviceName;
                                frmSplash3.Instance.ServiceName = "Service Name: \\DEVICE\\" + EvvaVel.RegistrationCode.ActiveServiceName;
                                frmSplash3.Instance.MACAddress = "MAC Address:  " + EvvaVel.RegistrationCode.ActiveMACAddress;
                            }

                            frmSplash3.ShowSplash(); 
                        }
                        break;

                    case WhichAppIsRunning.WifiGauge:
                        {
                            // The WifiGauge splash gets no device labels.
                            DataGlobals.CurrentSplashForm = frmSplash4.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplash4.Instance.Handle);

                            frmSplash4.ShowSplash();
                        }
                        break;

                    case WhichAppIsRunning.AirHORNCtrlDriver:
                    case WhichAppIsRunning.VeraLink:
                        {
                            // VeraLink and AirHORNCtrlDriver always show the registered device
                            // labels; this branch has no demo-mode variant.
                            DataGlobals.CurrentSplashForm = frmSplashMinimal.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplashMinimal.Instance.Handle);

                            frmSplashMinimal.Instance.DeviceName = "Device Name:  " + EvvaVel.RegistrationCode.ActiveDeviceName;
                            frmSplashMinimal.Instance.ServiceName = "Service Name: \\DEVICE\\" + EvvaVel.RegistrationCode.ActiveServiceName;
                            frmSplashMinimal.Instance.MACAddress = "MAC Address:  " + EvvaVel.RegistrationCode.ActiveMACAddress;

                            frmSplashMinimal.ShowSplash();
                        }
                        break;

                    case WhichAppIsRunning.IMMITest:
                    case WhichAppIsRunning.GenericApp:
                    case WhichAppIsRunning.PacCapTransmitter:
                        {
                            // Do nothing -- no splash screen
                        }
                        break;

                    case WhichAppIsRunning.WifiCopper:
                    case WhichAppIsRunning.AirHornDbx:
                    case WhichAppIsRunning.AirHORN:
                    default:
                        {
                            // WifiCopper, AirHornDbx, AirHORN and any kind not listed above, such
                            // as AirQT, use frmSplash2.
                            DataGlobals.CurrentSplashForm = frmSplash2.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplash2.Instance.Handle);

                            if (ScannerControl.UserWishesToUseDemoMode)
                            {
                                frmSplash2.Instance.DeviceName = "Device Name:  Simulation Mode";
                                frmSplash2.Instance.ServiceName = "Service Name: \\DEVICE\\Simulator";
                                frmSplash2.Instance.MACAddress = "MAC Address:  00-00-00-00-00-00";
                            }
                            else
                            {
                                frmSplash2.Instance.DeviceName = "Device Name:  " + EvvaVel.RegistrationCode.ActiveDeviceName;
                                frmSplash2.Instance.ServiceName = "Service Name: \\DEVICE\\" + EvvaVel.RegistrationCode.ActiveServiceName;
                                frmSplash2.Instance.MACAddress = "MAC Address:  " + EvvaVel.RegistrationCode.ActiveMACAddress;
                            }

                            frmSplash2.ShowSplash();
                        }
                        break;
                }

                // Start thread which dequeues messages coming from EagleEngine module
                try
                {
                    // Only the first Open starts the poller. Errors while creating or starting it
                    // are swallowed and startup carries on.
                    if (m_threadWrapper == null)
                    {
                        // Create a new instance of the ThreadProcWrapper  
                        m_threadWrapper = new ThreadProcWrapper_PollForMessages("none");

                        // Create a new instance of the minion thread  
                        m_thdPollForMessages = new Thread(new ThreadStart(m_threadWrapper.ThreadProc));

                        // Start the minion thread.  
                        m_thdPollForMessages.Start();
                    }
                }
                catch (Exception)
                {
                }

                // For GenericApp, InitEagleEngine finishes synchronously. For the other kinds,
                // true only means the worker was started; success or failure arrives later in
                // OnCompleted.
                if (!InitEagleEngine())
                {
                    HandleResult_InitEagleEngine(false);
                }
                else
                {
                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "EagleDBx::Open: InitEagleEngine succeeded");
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: EagleDBx::Open");
            }
        }

        /// <summary>
        /// Runs the same sequence as Open for callers without a ScannerForm. ClientForm is cleared,
        /// so NotifyClient_ExitApp and the recording helpers do nothing. The security check runs
        /// for every kind other than WifiGauge and GenericApp, using the supplied callback.
        /// </summary>
        public bool SimpleOpen(WhichAppIsRunning eWhichAppIsRunning, bool bAppSupportsDemoMode, deltype01 callbackInitializationStatus)
        {
            try
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: EagleDBx::Open");

                // Clearing the static form means any form set by an earlier Open is forgotten.
                ClientForm = null;
                Callback_InitializationStatus = callbackInitializationStatus;

                // Create DataFiles subfolder (if it doesn't already exist)
                Directory.CreateDirectory(Application.StartupPath + "\\DataFiles");

                InitGlobals();
                InitINI(eWhichAppIsRunning);

                EvvaVel.RegistrationCode oRegistrationCode = new EvvaVel.RegistrationCode();

                DataGlobals.ThisApp = MyEncryption.Authorizor.TheRunningApp;

                // Enable or Disable Debug Logging
                if (DataGlobals.DebugLogFile)
                {
                    string sDebugLogFilesBaseName = DebugLogger.GetBaseLogFileName();
                    string sDefaultLogFileFullname = DebugLogger.GetDefaultLogFileName();

                    // Delete any existing stale log files
                    if (File.Exists(sDefaultLogFileFullname))
                    {
                        File.Delete(sDefaultLogFileFullname);
                    }

                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Initialize DebugLogger for EagleEngine module");

                    IfxEagleEngine.eagle_EnableDebugLogFile(1, sDebugLogFilesBaseName);

                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Initialize DebugLogger for W32N55ifx module");

                    IfxW32N55.w32n55ifx_EnableDebugLogFile(1, sDebugLogFilesBaseName);
                }

                switch (eWhichAppIsRunning)
                {
                    case WhichAppIsRunning.WifiGauge:
                        {
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            IfxW32N55.ThisInstance.EnumInfo_Dump();
                            IfxW32N55.ThisInstance.EnumInfo_SetConnectionNamesOf80211Adapters();
                            IfxEagleEngine.SetConnectionNames(DataGlobals.ConnectionNamesOf80211Adapters, (int)DataGlobals.Count_80211Adapters);
                        }
                        break;

                    case WhichAppIsRunning.GenericApp:
                        {
                            IfxEagleEngine.ThisInstance.ExecInitializer();
                            IfxW32N55.ThisInstance.EnumInfo_Dump();
                        }
                        break;

                    default:
                        {
                            // Perform security check
                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: Perform Security Check");
                            // The check runs even when callbackInitializationStatus is null; what
                            // happens then is decided inside PerformSecurityCheck.
                            if (!(oRegistrationCode.PerformSecurityCheck(Callback_InitializationStatus, null)))
                            {
                                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "*** ERROR: Perform Security Check failed");
                                return false;
                            }
                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: Perform Security Check");
                        }
                        break;
                }

                // Show required splash screen
                switch (MyEncryption.Authorizor.TheRunningApp)
                {
                    case WhichAppIsRunning.WifiEagle:
                        {
                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Show splash screen");

                            DataGlobals.CurrentSplashForm = frmSplash3.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplash3.Instance.Handle);

                            if (ScannerControl.UserWishesToUseDemoMode)
                            {
                                frmSplash3.Instance.DeviceName = "Device Name:  Simulation Mode";
                                frmSplash3.Instance.ServiceName = "Service Name: \\DEVICE\\Simulator";
                                frmSplash3.Instance.MACAddress = "MAC Address:  00-00-00-00-00-00";
                            }
                            else
                            {
                                frmSplash3.Instance.DeviceName = "Device Name:  " + EvvaVel.RegistrationCode.ActiveDeviceName;
                                frmSplash3.Instance.ServiceName = "Service Name: \\DEVICE\\" + EvvaVel.RegistrationCode.ActiveServiceName;
                                frmSplash3.Instance.MACAddress = "MAC Address:  " + EvvaVel.RegistrationCode.ActiveMACAddress;
                            }

                            frmSplash3.ShowSplash();
                        }
                        break;

                    case WhichAppIsRunning.WifiGauge:
                        {
                            DataGlobals.CurrentSplashForm = frmSplash4.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplash4.Instance.Handle);

                            frmSplash4.ShowSplash();
                        }
                        break;

                    case WhichAppIsRunning.AirHORNCtrlDriver:
                    case WhichAppIsRunning.VeraLink:
                        {
                            DataGlobals.CurrentSplashForm = frmSplashMinimal.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplashMinimal.Instance.Handle);

                            frmSplashMinimal.Instance.DeviceName = "Device Name:  " + EvvaVel.RegistrationCode.ActiveDeviceName;
                            frmSplashMinimal.Instance.ServiceName = "Service Name: \\DEVICE\\" + EvvaVel.RegistrationCode.ActiveServiceName;
                            frmSplashMinimal.Instance.MACAddress = "MAC Address:  " + EvvaVel.RegistrationCode.ActiveMACAddress;

                            frmSplashMinimal.ShowSplash();
                        }
                        break;

                    case WhichAppIsRunning.IMMITest:
                    case WhichAppIsRunning.GenericApp:
                    case WhichAppIsRunning.PacCapTransmitter:
                        {
                            // Do nothing -- no splash screen
                        }
                        break;

                    case WhichAppIsRunning.WifiCopper:
                    case WhichAppIsRunning.AirHornDbx:
                    case WhichAppIsRunning.AirHORN:
                    default:
                        {
                            DataGlobals.CurrentSplashForm = frmSplash2.Instance;
                            IfxEagleEngine.CurrentSplashScreen((uint)frmSplash2.Instance.Handle);

                            if (ScannerControl.UserWishesToUseDemoMode)
                            {
                                frmSplash2.Instance.DeviceName = "Device Name:  Simulation Mode";
                                frmSplash2.Instance.ServiceName = "Service Name: \\DEVICE\\Simulator";
                                frmSplash2.Instance.MACAddress = "MAC Address:  00-00-00-00-00-00";
                            }
                            else
                            {
                                frmSplash2.Instance.DeviceName = "Device Name:  " + EvvaVel.RegistrationCode.ActiveDeviceName;
                                frmSplash2.Instance.ServiceName = "Service Name: \\DEVICE\\" + EvvaVel.RegistrationCode.ActiveServiceName;
                                frmSplash2.Instance.MACAddress = "MAC Address:  " + EvvaVel.RegistrationCode.ActiveMACAddress;
                            }

                            frmSplash2.ShowSplash();
                        }
                        break;
                }

                // Start thread which dequeues messages coming from EagleEngine module
                try
                {
                    // Shares the static poller with Open, so whichever of the two runs first
                    // starts it.
                    if (m_threadWrapper == null)
                    {
                        // Create a new instance of the ThreadProcWrapper  
                        m_threadWrapper = new ThreadProcWrapper_PollForMessages("none");

                        // Create a new instance of the minion thread  
                        m_thdPollForMessages = new Thread(new ThreadStart(m_threadWrapper.ThreadProc));

                        // Start the minion thread.  
                        m_thdPollForMessages.Start();
                    }
                }
                catch (Exception)
                {
                }

                // Failure is handled as in Open. With ClientForm null, the exit requests there do
                // nothing, but the failure dialogs are still shown.
                if (!InitEagleEngine())
                {
                    HandleResult_InitEagleEngine(false);
                }
                else
                {
                    DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "EagleDBx::Open: InitEagleEngine succeeded");
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: EagleDBx::Open");
            }
        }

        /// <summary>
        /// Re-runs the device jump-start and engine initialization without reopening. It pauses
        /// acquisition and calls SoftResetEagleEngine on the caller's thread; on failure it hides
        /// the splash, may show a dialog, and decides whether to ask for exit. It returns true only
        /// when the reset succeeded, and false on any exception.
        /// </summary>
        public bool SoftReset()
        {
            try
            {
                // Acquisition is paused before the engine is cleaned up and reinitialized.
                IfxEagleEngine.PauseEagleEngineDAQ((int)0);

                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: EagleDBx::SoftReset");

                if (!SoftResetEagleEngine())
                {
                    // The three kinds that never show a splash skip the hide.
                    if (
                        MyEncryption.Authorizor.TheRunningApp != WhichAppIsRunning.IMMITest &&
                        MyEncryption.Authorizor.TheRunningApp != WhichAppIsRunning.PacCapTransmitter &&
                        MyEncryption.Authorizor.TheRunningApp != WhichAppIsRunning.GenericApp)
                    {
                        frmSplash2.HideSplash();
                    }
                    // WifiGauge fails without a popup; every other kind shows the failure dialog.
                    switch (MyEncryption.Authorizor.TheRunningApp)
                    {
                        case WhichAppIsRunning.WifiGauge:
                            {
                                // NO POPUP HERE
                            }
                            break;

                        default:
                            {
                                frmFailedToInitializeDevice oDlg = new frmFailedToInitializeDevice();
                                oDlg.ShowDialog();
                            }
                            break;
                    }

                    // WifiEagle and WifiGauge return false and keep running; every other kind also
                    // asks the client form to exit.
                    switch (MyEncryption.Authorizor.TheRunningApp)
                    {
                        case WhichAppIsRunning.WifiEagle:
                            {
                                return false;
                            }

                        case WhichAppIsRunning.WifiGauge:
                            {
                                return false;
                            }
                            
                        default:
                            {
                                NotifyClient_ExitApp();
                                return false;
                            }
                    }
                }

                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "EagleDBx::Open: InitEagleEngine succeeded");

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: EagleDBx::Open");
            }
        }

        /// <summary>
        /// Shutdown order: set the engine's app-closing flag, pause acquisition, terminate the
        /// engine, abort the poller, then wait one second. It always returns true, and exceptions
        /// are not caught here.
        /// </summary>
        public bool Close()
        {
            IfxEagleEngine.SetIsAppClosing((int)1);
            IfxEagleEngine.PauseEagleEngineDAQ((int)0);

            IfxEagleEngine oEagleEngine = IfxEagleEngine.ThisInstance;
            oEagleEngine.ExecTerminate();

            TerminatePollForMessagesThread();

            Thread.Sleep(1000);

            return true;
        }

        /// <summary>
        /// Starts acquisition for WifiEagle and WifiGauge; other app kinds do nothing here.
        /// </summary>
        public void StartDaq()
        {
            switch (MyEncryption.Authorizor.TheRunningApp)
            {
                case WhichAppIsRunning.WifiEagle:
                    {
                        // A zero hash comparison shows an error and asks the client to exit before
                        // anything starts.
                        if (IfxEagleEngine.CompareHashes() == 0)
                        {
                            MessageBox.Show("Invalid Registration Code -- could not start transmission.\n\nThe application will now exit...\n", "Invalid Registration Code", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            NotifyClient_ExitApp();
                            return;
                        }

                        // Clears the selected channel on every call, as StopDaq does.
                        Globals.SelectedChannel = -1;

                        // Starting only happens from the paused state, and the flag is flipped
                        // first, so a second call while running does nothing beyond the channel
                        // reset. Demo mode picks the simulator call for the current 24x or 5x
                        // mode.
                        if (Globals.PauseAnalyzerScanning)
                        {
                            Globals.PauseAnalyzerScanning = false;

                            if (CurrentEagleMode == EagleMode.Eagle24xMode)
                            {
                                if (ScannerControl.UserWishesToUseDemoMode)
                                {
                                    IfxEagleEngine.RunDataAcquisitionSimulatorMode_24x(1);
                                }
                                else
                                {
                                    IfxEagleEngine.RunDataAcquisition24xMode(1);
                                }
                            }
                            else if (CurrentEagleMode == EagleMode.Eagle5xMode)
                            {
                                if (ScannerControl.UserWishesToUseDemoMode)
                                {
                                    IfxEagleEngine.RunDataAcquisitionSimulatorMode_5x(36);
                                }
                                else
                                {
                                    IfxEagleEngine.RunDataAcquisition5xMode(36);
                                }
                            }
                        }
                    }
                    break;

                // WifiGauge starts its mode on every call, without checking the pause flag.
                case WhichAppIsRunning.WifiGauge:
                    {
                        IfxEagleEngine.RunWifiGaugeMode();
                    }
                    break;
            }
        }

        /// <summary>
        /// Pauses only while running, so repeated calls pause the engine once; the selected channel
        /// is reset either way.
        /// </summary>
        public void StopDaq()
        {
            Globals.SelectedChannel = -1;

            if (!Globals.PauseAnalyzerScanning)
            {
                Globals.PauseAnalyzerScanning = true;
                IfxEagleEngine.PauseEagleEngineDAQ((int)0);
            }
        }

        /// <summary>
        /// Marks the app as closing through the property, so DataGlobals sees it too, before the
        /// designer components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            IsFormClosing = true;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows.Support >>>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColorDialog colorDialog1;
        /// <summary>
        /// Runs OnDoWork off the UI thread; InitEagleEngine attaches the handlers before each
        /// start.
        /// </summary>
        private System.ComponentModel.BackgroundWorker worker_WaitForTransmissions;

        /// <summary>
        /// Designer-generated layout; the background image is loaded from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EagleDBx));
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.worker_WaitForTransmissions = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // worker_WaitForTransmissions
            // 
            this.worker_WaitForTransmissions.WorkerReportsProgress = true;
            this.worker_WaitForTransmissions.WorkerSupportsCancellation = true;
            // 
            // EagleDBx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.DoubleBuffered = true;
            this.Name = "EagleDBx";
            this.Size = new System.Drawing.Size(111, 84);
            this.ResumeLayout(false);

        }
        #endregion
        #region BackgroundWorker >>>
        /// <summary>
        /// Each handler is removed before it is added, which keeps exactly one subscription per
        /// event however many times InitEagleEngine runs. Removing a handler that is not attached
        /// has no effect, and the delegates compare equal because they target the same method on
        /// the same instance.
        /// </summary>
        private void InitializeBackgroundWorker_WaitForTransmissionsToBeginWorking(BackgroundWorker bkgWorker)
        {
            bkgWorker.DoWork -= new DoWorkEventHandler(OnDoWork);
            bkgWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnCompleted);
            bkgWorker.ProgressChanged -= new ProgressChangedEventHandler(OnProgressChanged);
            bkgWorker.DoWork += new DoWorkEventHandler(OnDoWork);
            bkgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnCompleted);
            bkgWorker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);

            bkgWorker.WorkerReportsProgress = true;
            bkgWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// OnDoWork never reports progress, so this stays empty.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs when OnDoWork ends. Setting Cancel to true in DoWork makes e.Cancelled true here.
        /// The Cancelled test must come before reading e.Result, because BackgroundWorker throws
        /// when Result is read after cancellation. A successful run falls through with no action.
        /// </summary>
        private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // An error is only displayed; HandleResult_InitEagleEngine is not called for
                    // it.
                    MessageBox.Show(e.Error.Message.ToString());
                }
                else if (e.Cancelled)
                {
                    HandleResult_InitEagleEngine(false);
                    return;
                }
                else if (!(bool)e.Result)
                {
                    HandleResult_InitEagleEngine(false);
                    return;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reacts to a failed engine start by app kind: it hides the splash in use, shows the
        /// failure dialog and asks the client to exit. WifiEagle keeps running after the dialog.
        /// WifiGauge hides its splash with no dialog and no exit. Kinds not listed, such as AirQT,
        /// get no reaction, and a true argument returns without showing anything.
        /// </summary>
        private void HandleResult_InitEagleEngine(bool bResult)
        {
            frmFailedToInitializeDevice oDlg = new frmFailedToInitializeDevice();

            if (bResult) return;

            switch (MyEncryption.Authorizor.TheRunningApp)
            {
                case WhichAppIsRunning.IMMITest:
                case WhichAppIsRunning.GenericApp:
                case WhichAppIsRunning.PacCapTransmitter:
                    {
                        oDlg.ShowDialog();
                        NotifyClient_ExitApp();
                        return;
                    }

                case WhichAppIsRunning.WifiCopper:
                case WhichAppIsRunning.AirHornDbx:
                case WhichAppIsRunning.AirHORN:
                    {
                        frmSplash2.HideSplash();
                        oDlg.ShowDialog();
                        NotifyClient_ExitApp();
                        return;
                    }

                case WhichAppIsRunning.VeraLink:
                case WhichAppIsRunning.AirHORNCtrlDriver:
                    {
                        frmSplashMinimal.HideSplash();
                        oDlg.ShowDialog();
                        NotifyClient_ExitApp();
                        return;
                    }

                case WhichAppIsRunning.WifiEagle:
                    {
                        frmSplash2.HideSplash();
                        frmSplash3.HideSplash();
                        oDlg.ShowDialog();
                        return;
                    }

                case WhichAppIsRunning.WifiGauge:
                    {
                        frmSplash2.HideSplash();
                        frmSplash4.HideSplash();
                        // NO POPUP HERE
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Worker body that starts engine init and waits for it to finish. Every failure sets
        /// Cancel to true and Result to false, so OnCompleted takes the Cancelled branch; success
        /// sets Cancel to false and Result to true. Exceptions are caught and reported the same way
        /// as a failure.
        /// </summary>
        private void OnDoWork(object sender, DoWorkEventArgs doWorkArgs)
        {
            DateTime msStart = DateTime.Now;
            // Starts as a zero span and is recomputed from msStart after each poll.
            TimeSpan dtElapsedMSec = DateTime.Now - DateTime.Now;

            BackgroundWorker worker = (sender as BackgroundWorker);
            try
            {
                switch (MyEncryption.Authorizor.TheRunningApp)
                {
                    // IMMITest and PacCapTransmitter run their test modes once, with no wait loop.
                    case WhichAppIsRunning.IMMITest:
                        {
                            IfxEagleEngine.SetIsIMMIApplication(1);

                            if (!(m_oEagleEngine.RunIMMITestMode(101)))
                            {
                                doWorkArgs.Cancel = true;
                                doWorkArgs.Result = false;
                                return;
                            }
                        }
                        break;

                    case WhichAppIsRunning.PacCapTransmitter:
                        {
                            IfxEagleEngine.SetIsIMMIApplication(1);

                            if (!(m_oEagleEngine.RunPacCapTestMode(101)))
                            {
                                doWorkArgs.Cancel = true;
                                doWorkArgs.Result = false;
                                return;
                            }
                        }
                        break;

                    case WhichAppIsRunning.AirHORN:
                    case WhichAppIsRunning.WifiEagle:
                    case WhichAppIsRunning.WifiCopper:
                    case WhichAppIsRunning.AirHornDbx:
                    case WhichAppIsRunning.VeraLink:
                    case WhichAppIsRunning.AirHORNCtrlDriver:
                        {
                            // The full init branch starts init mode, then waits for
                            // Globals.IsAirhornInitCompleted, which is set to true outside this
                            // class.
                            IfxEagleEngine.SetIsIMMIApplication(1);

                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "InitEagleEngine: Begin RunInitMode");

                            if (!(m_oEagleEngine.RunInitMode()))
                            {
                                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "InitEagleEngine: *** ERROR: RunInitMode failed");

                                doWorkArgs.Cancel = true;
                                doWorkArgs.Result = false;
                                return;
                            }

                            bool bInitCompleted = false;

                            // Each pass checks for cancellation, then the completion flag, then
                            // sleeps 100 ms and has the splash form handle code 0 on its own
                            // thread. The loop runs at least once and stops once 150000 ms have
                            // passed since msStart. For example, if init completes at 4.2 s, the
                            // flag is seen on the pass after roughly 43 sleeps.
                            do
                            {
                                if (worker.CancellationPending == true)
                                {
                                    doWorkArgs.Cancel = true;
                                    doWorkArgs.Result = false;
                                    return;
                                }

                                if (Globals.IsAirhornInitCompleted)
                                {
                                    bInitCompleted = true;
                                    break;
                                }

                                Thread.Sleep(100);

                                switch (MyEncryption.Authorizor.TheRunningApp)
                                {
                                    case WhichAppIsRunning.AirHORN:
                                    case WhichAppIsRunning.WifiCopper:
                                    case WhichAppIsRunning.AirHornDbx:
                                        {
                                            // Invoke blocks this worker until the UI thread has
                                            // run the handler. If the splash form's window is
                                            // gone, Invoke throws, and the outer catch turns that
                                            // into a failure.
                                            frmSplash2.Instance.Invoke(Splash2EventHandler, (int)0);
                                        }
                                        break;
                                        
                                    case WhichAppIsRunning.VeraLink:
                                    case WhichAppIsRunning.AirHORNCtrlDriver:
                                        {
                                            frmSplashMinimal.Instance.Invoke(SplashMinimalEventHandler, (int)0);
                                        }
                                        break;

                                    case WhichAppIsRunning.WifiEagle:
                                        {
                                            frmSplash3.Instance.Invoke(Splash3EventHandler, (int)0);
                                        }
                                        break;

                                    default:
                                        {
                                            doWorkArgs.Cancel = true;
                                            doWorkArgs.Result = false;
                                            return;
                                        }
                                }

                                dtElapsedMSec = DateTime.Now - msStart;

                            } while (!(dtElapsedMSec.TotalMilliseconds >= MAX_ELAPSED_MSEC_INITEAGLEENGINE_BEFORE_FAIL));

                            // On timeout, the engine's app-closing flag is set, the splash chosen
                            // by app kind is closed, an error box is shown from this worker
                            // thread, and the run fails. OnCompleted then applies the failure
                            // handling for that app kind.
                            if (!bInitCompleted)
                            {
                                // Let splash screen know that Init timed out
                                IfxEagleEngine.SetIsAppClosing((int)1);
                                switch (MyEncryption.Authorizor.TheRunningApp)
                                {
                                    case WhichAppIsRunning.AirHORN:
                                    case WhichAppIsRunning.WifiCopper:
                                    case WhichAppIsRunning.AirHornDbx:
                                        {
                                            frmSplash2.Instance.Invoke(Splash2EventHandler, EventHandlerCode.CloseSplash);
                                        }
                                        break;

                                    case WhichAppIsRunning.VeraLink:
                                    case WhichAppIsRunning.AirHORNCtrlDriver:
                                        {
                                            frmSplashMinimal.Instance.Invoke(SplashMinimalEventHandler, EventHandlerCode.CloseSplash);
                                        }
                                        break;

                                    case WhichAppIsRunning.WifiEagle:
                                        {
                                            frmSplash3.Instance.Invoke(Splash3EventHandler, EventHandlerCode.CloseSplash);
                                        }
                                        break;

                                    default:
                                        {
                                            doWorkArgs.Cancel = true;
                                            doWorkArgs.Result = false;
                                            return;
                                        }
                                }

                                MessageBox.Show("\nSorry -- the application failed to initialize (ErrCode=0x80000501).  For assistance in resolving this problem, please contact us at support@vendor.example.\n\nThe application will now exit...\n\n", "ERROR -- Failed to initialize", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                doWorkArgs.Cancel = true;
                                doWorkArgs.Result = false;
                                return;
                            }

                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "InitEagleEngine: End RunInitMode");

                            // On success the same splash form is closed through Invoke before the
                            // capability check.
                            switch (MyEncryption.Authorizor.TheRunningApp)
                            {
                                case WhichAppIsRunning.AirHORN:
                                case WhichAppIsRunning.WifiCopper:
                                case WhichAppIsRunning.AirHornDbx:
                                    {
                                        frmSplash2.Instance.Invoke(Splash2EventHandler, EventHandlerCode.CloseSplash);
                                    }
                                    break;

                                case WhichAppIsRunning.VeraLink:
                                case WhichAppIsRunning.AirHORNCtrlDriver:
                                    {
                                        frmSplashMinimal.Instance.Invoke(SplashMinimalEventHandler, EventHandlerCode.CloseSplash);
                                    }
                                    break;

                                case WhichAppIsRunning.WifiEagle:
                                    {
                                        frmSplash3.Instance.Invoke(Splash3EventHandler, EventHandlerCode.CloseSplash);
                                    }
                                    break;

                                default:
                                    {
                                        doWorkArgs.Cancel = true;
                                        doWorkArgs.Result = false;
                                        return;
                                    }
                            }

                            // Check to see if wireless device supports 802.11a
                            if (IfxEagleEngine.Supports80211A() == 0)
                            {
                                // Any nonzero return from Supports80211A counts as support.
                                Supports80211a = false;
                            }
                            else
                            {
                                Supports80211a = true;
                            }

                            // Immi initialization completed
                            MyTimer.IsIMMIInitializationCompleted = true;

                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "InitEagleEngine: Initialization completed");
                        }
                        break;

                    // WifiGauge uses the minimal init and polls once per second without splash
                    // updates, so 150000 ms allows about 150 checks. Success sets
                    // MyTimer.IsGaugeInitializationCompleted instead of the IMMI flag.
                    case WhichAppIsRunning.WifiGauge:
                        {
                            IfxEagleEngine.RunMinimalInitMode();

                            bool bInitCompleted = false;

                            do
                            {
                                if (worker.CancellationPending == true)
                                {
                                    doWorkArgs.Cancel = true;
                                    doWorkArgs.Result = false;
                                    return;
                                }

                                if (Globals.IsAirhornInitCompleted)
                                {
                                    bInitCompleted = true;
                                    break;
                                }

                                Thread.Sleep(1000);

                                dtElapsedMSec = DateTime.Now - msStart;

                            } while (!(dtElapsedMSec.TotalMilliseconds >= MAX_ELAPSED_MSEC_INITEAGLEENGINE_BEFORE_FAIL));

                            if (!bInitCompleted)
                            {
                                MessageBox.Show("\nSorry -- the application failed to initialize (ErrCode=0x80000501).  For assistance in resolving this problem, please contact us at support@vendor.example.\n\nThe application will now exit...\n\n", "ERROR -- Failed to initialize", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                doWorkArgs.Cancel = true;
                                doWorkArgs.Result = false;
                                return;
                            }

                            MyTimer.IsGaugeInitializationCompleted = true;
                        }
                        break;

                    // Other kinds, such as AirQT, run init mode with no wait. GenericApp does not
                    // reach the worker, because InitEagleEngine returns before starting it.
                    default:
                        if (!(m_oEagleEngine.RunInitMode()))
                        {
                            doWorkArgs.Cancel = true;
                            doWorkArgs.Result = false;
                            return;
                        }
                        break;
                }

                // Reached only when every step above has passed.
                doWorkArgs.Cancel = false;
                doWorkArgs.Result = true;
            }
            catch (Exception)
            {
                doWorkArgs.Cancel = true;
                doWorkArgs.Result = false;
            }
        }
        #endregion
        #region Helper functions for *this* form >>>

        /// <summary>
        /// Asks the wrapper to abort its thread, then drops both references so the next Open or
        /// SimpleOpen starts a new poller. If Abort throws, the error is swallowed and the
        /// references are kept.
        /// </summary>
        public void TerminatePollForMessagesThread()
        {
            try
            {
                if (m_threadWrapper != null)
                {
                    m_threadWrapper.Abort();
                }

                m_threadWrapper = null;
                m_thdPollForMessages = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Captures the global singletons and creates new engine wrapper objects. Each call
        /// replaces the previous wrappers, and Open runs it once before InitEagleEngine.
        /// </summary>
        public void InitGlobals()
        {
            m_oGlobals = Globals.Instance;
            m_oDataGlobals = DataGlobals.Instance;

            m_oEagleEngine = new IfxEagleEngine();
            m_oW32N55IfxEngine = new IfxW32N55();

            // For monitoring authorization
            m_oAuthorizor = Authorizor.Instance;
        }

        /// <summary>
        /// Starts the engine window. For every kind but GenericApp it then prepares the wireless
        /// device and launches the worker that waits for initialization. It returns false on a
        /// failed step or an exception; for non-GenericApp kinds, true only means the worker is
        /// running.
        /// </summary>
        public bool InitEagleEngine()
        {
            try
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: InitEagleEngine");

                DateTime msStart = DateTime.Now;
                TimeSpan dtElapsedMSec = DateTime.Now - DateTime.Now;

                m_oEagleEngine.ExecInitializer();
                // Reading Handle creates this control's window if it does not exist yet.
                m_oEagleEngine.ExecWinMain(this.Handle);  // Can throw exception

                switch (MyEncryption.Authorizor.TheRunningApp)
                {
                    // GenericApp only checks the device through InitNONImmi and never starts the
                    // worker, so its result is final.
                    case WhichAppIsRunning.GenericApp:
                        {
                            // Make sure device supports NdisWan 802.11 sniffer mode
                            if (!(IfxEagleEngine.InitNONImmi()))
                            {
                                return false;
                            }
                        }
                        break;

                    default:
                        {
                                // Demo mode skips both the WZC step and the device jump-start and
                                // goes straight to the worker.
                                if (!ScannerControl.UserWishesToUseDemoMode)
                                {
                                    // Stop or Start WZEAgle Service according to INI file
                                    if (DataGlobals.WhatToDoWithWZCService.Equals("stop", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // The INI value is compared to stop ignoring case, so Stop
                                        // or STOP also match. WifiGauge never touches the service,
                                        // and a failed uncheck aborts initialization.
                                        if (MyEncryption.Authorizor.TheRunningApp != WhichAppIsRunning.WifiGauge)
                                        {
                                            if (!(ToggleWZCService.UncheckWZCService()))
                                            {
                                                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "*** ERROR: InitEagleEngine: Failed to uncheck WZC service");
                                                return false;
                                            }
                                        }
                                    }
                                    
                                    if (MyEncryption.Authorizor.TheRunningApp != WhichAppIsRunning.WifiGauge)
                                    {
                                        // Jump start device (will be skipped if in Demo/Simulation Mode)
                                        string sNameOfWirelessDevice = EvvaVel.RegistrationCode.ActiveDeviceName;
                                        bool bResult = false;

                                        // A non-empty registered device name selects the by-name
                                        // or IMMI routine; an empty name picks a routine by app
                                        // kind. VeraLink, AirHORNCtrlDriver and AirQT have no
                                        // empty-name routine, so bResult stays false and the
                                        // failure dialog follows.
                                        if (sNameOfWirelessDevice.Length > 0)
                                        {
                                            // is Generic80211
                                            switch (MyEncryption.Authorizor.TheRunningApp)
                                            {
                                                // Only IMMITest passes the device name;
                                                // PacCapTransmitter and every other kind use the
                                                // IMMI routine without it.
                                                case WhichAppIsRunning.IMMITest:
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.Generic80211_DisableEnableDevice(sNameOfWirelessDevice);
                                                    }
                                                    break;
                                                case WhichAppIsRunning.PacCapTransmitter:
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.IMMI_DisableEnableDevice();
                                                    }
                                                    break;

                                                default:
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.IMMI_DisableEnableDevice();
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            switch (MyEncryption.Authorizor.TheRunningApp)
                                            {
                                                case WhichAppIsRunning.WifiEagle:
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.WifiEagle_DisableEnableDevice();
                                                    }
                                                    break;

                                                case WhichAppIsRunning.AirHORN:
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.Zydas1211_DisableEnableDevice();
                                                    }
                                                    break;

                                                case WhichAppIsRunning.AirHornDbx:
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.WifiEagle_DisableEnableDevice();
                                                    }
                                                    break;

                                                case WhichAppIsRunning.WifiCopper:
                                                    {
                                                        // WifiCopper tries its own routine first and falls
                                                        // back to a second one only when the first returns
                                                        // false.
                                                        bResult = WlanBRAVATIX.DevMgr.WifiCopper_DisableEnableDevice();
                                                        if (bResult == false)
                                                        {
                                                            bResult = WlanBRAVATIX.DevMgr.Zydas1211_DisableEnableDevice();
                                                        }
                                                    }
                                                    break;

                                                default:
                                                    break;
                                            }
                                        }

                                        // A failed jump-start is logged, the device dialog is
                                        // shown modally and false is returned, so the worker is
                                        // never started.
                                        if (bResult == false)
                                        {
                                            if (!bResult)
                                            {
                                                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "*** ERROR: InitEagleEngine: Failed to jump-start device");
                                            }

                                            frmFailedToDisableEnableDevice oDlg = new frmFailedToDisableEnableDevice();
                                            oDlg.ShowDialog();

                                            return false;
                                        }
                                    }
                                }

                            // Acquisition stays paused after init; StartDaq clears this flag
                            // later.
                            Globals.PauseAnalyzerScanning = true;

                            // create the BackgroundWorker
                            InitializeBackgroundWorker_WaitForTransmissionsToBeginWorking(worker_WaitForTransmissions);

                            // start the asynchronous operation
                            if (!worker_WaitForTransmissions.IsBusy)
                            {
                                // Skipped while a previous run is still busy, because
                                // RunWorkerAsync throws on a busy worker. OnDoWork never reads the
                                // string argument.
                                worker_WaitForTransmissions.RunWorkerAsync("Some object");
                            }

                        }   // end default case
                        break;

                }   // end switch

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: InitEagleEngine");
            }

            return true;
        }

        /// <summary>
        /// Does the same work as the worker path, but synchronously on the caller's thread. It
        /// cleans up 802.11 state, jump-starts the device, clears the completion flag and repeats
        /// the init and wait. It can block the caller for up to 150000 ms and never checks for
        /// cancellation.
        /// </summary>
        public bool SoftResetEagleEngine()
        {
            try
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "Begin: SoftResetEagleEngine");

                DateTime msStart = DateTime.Now;
                TimeSpan dtElapsedMSec = DateTime.Now - DateTime.Now;

                IfxEagleEngine.Cleanup80211();

                switch (MyEncryption.Authorizor.TheRunningApp)
                {
                    case WhichAppIsRunning.GenericApp:
                        {
                            // Make sure device supports NdisWan 802.11 sniffer mode
                            if (!(IfxEagleEngine.InitNONImmi()))
                            {
                                return false;
                            }
                        }
                        break;

                    default:
                        {
                            if (!ScannerControl.UserWishesToUseDemoMode)
                            {
                                if (MyEncryption.Authorizor.TheRunningApp != WhichAppIsRunning.WifiGauge)
                                {
                                    // Jump start device (will be skipped if in Demo/Simulation Mode)
                                    string sNameOfWirelessDevice = EvvaVel.RegistrationCode.ActiveDeviceName;
                                    bool bResult = false;

                                    // Same device choice as InitEagleEngine, with no WZC step.
                                    // Here the jump-start result does not affect what follows.
                                    if (sNameOfWirelessDevice.Length > 0)
                                    {
                                        // is Generic80211
                                        switch (MyEncryption.Authorizor.TheRunningApp)
                                        {
                                            case WhichAppIsRunning.IMMITest:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.Generic80211_DisableEnableDevice(sNameOfWirelessDevice);
                                                }
                                                break;

                                            case WhichAppIsRunning.PacCapTransmitter:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.IMMI_DisableEnableDevice();
                                                }
                                                break;

                                            default:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.IMMI_DisableEnableDevice();
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        switch (MyEncryption.Authorizor.TheRunningApp)
                                        {
                                            case WhichAppIsRunning.WifiEagle:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.WifiEagle_DisableEnableDevice();
                                                }
                                                break;

                                            case WhichAppIsRunning.AirHORN:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.Zydas1211_DisableEnableDevice();
                                                }
                                                break;

                                            case WhichAppIsRunning.AirHornDbx:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.WifiEagle_DisableEnableDevice();
                                                }
                                                break;

                                            case WhichAppIsRunning.WifiCopper:
                                                {
                                                    bResult = WlanBRAVATIX.DevMgr.WifiCopper_DisableEnableDevice();
                                                    if (bResult == false)
                                                    {
                                                        bResult = WlanBRAVATIX.DevMgr.Zydas1211_DisableEnableDevice();
                                                    }
                                                }
                                                break;

                                            default:
                                                break;
                                        }
                                    }
                                }
                            }

                            // Reset global variable
                            Globals.IsAirhornInitCompleted = false;

                            // The completion flag was cleared just above, so the wait below only
                            // succeeds on a new completion signal rather than the one left by the
                            // first init.
                            switch (MyEncryption.Authorizor.TheRunningApp)
                            {
                                case WhichAppIsRunning.PacCapTransmitter:
                                    {
                                        if (!(m_oEagleEngine.RunPacCapTestMode(101)))
                                        {
                                            return false;
                                        }
                                    }
                                    break;

                                case WhichAppIsRunning.IMMITest:
                                    {
                                        if (!(m_oEagleEngine.RunIMMITestMode(101)))
                                        {
                                            return false;
                                        }
                                    }
                                    break;

                                case WhichAppIsRunning.AirHORN:
                                case WhichAppIsRunning.WifiEagle:
                                case WhichAppIsRunning.WifiCopper:
                                case WhichAppIsRunning.AirHornDbx:
                                case WhichAppIsRunning.VeraLink:
                                case WhichAppIsRunning.AirHORNCtrlDriver:
                                    {
                                        DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "SoftResetEagleEngine: Begin RunInitMode");

                                        if (!(m_oEagleEngine.RunInitMode()))
                                        {
                                            DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "SoftResetEagleEngine: *** ERROR: RunInitMode failed");
                                            return false;
                                        }

                                        bool bInitCompleted = false;

                                        // Same 100 ms poll as OnDoWork, with splash updates
                                        // through Invoke. When this runs on the splash form's own
                                        // thread, Invoke calls the handler directly.
                                        do
                                        {
                                            if (Globals.IsAirhornInitCompleted)
                                            {
                                                bInitCompleted = true;
                                                break;
                                            }

                                            Thread.Sleep(100);

                                            switch (MyEncryption.Authorizor.TheRunningApp)
                                            {
                                                case WhichAppIsRunning.AirHORN:
                                                case WhichAppIsRunning.WifiCopper:
                                                case WhichAppIsRunning.AirHornDbx:
                                                    {
                                                        frmSplash2.Instance.Invoke(Splash2EventHandler, (int)0);
                                                    }
                                                    break;

                                                case WhichAppIsRunning.VeraLink:
                                                case WhichAppIsRunning.AirHORNCtrlDriver:
                                                    {
                                                        frmSplashMinimal.Instance.Invoke(SplashMinimalEventHandler, (int)0);
                                                    }
                                                    break;

                                                case WhichAppIsRunning.WifiEagle:
                                                    {
                                                        frmSplash3.Instance.Invoke(Splash3EventHandler, (int)0);
                                                    }
                                                    break;

                                                default:
                                                    {
                                                        return false;
                                                    }
                                            }

                                            dtElapsedMSec = DateTime.Now - msStart;

                                        } while (!(dtElapsedMSec.TotalMilliseconds >= MAX_ELAPSED_MSEC_INITEAGLEENGINE_BEFORE_FAIL));

                                        // On timeout, the current splash form loses TopMost and is
                                        // hidden before the error box, then false is returned.
                                        // Unlike OnDoWork, the engine's app-closing flag is not
                                        // set and the splash is not closed.
                                        if (!bInitCompleted)
                                        {
                                            // Let splash screen know that Init timed out
                                            if (DataGlobals.CurrentSplashForm != null)
                                            {
                                                ((Form)DataGlobals.CurrentSplashForm).TopMost = false;
                                                ((Form)DataGlobals.CurrentSplashForm).Visible = false;
                                            }

                                            MessageBox.Show("\nSorry -- the application failed to re-initialize (ErrCode=0x80000501).  For assistance in resolving this problem, please contact us at support@vendor.example.\n\nThe application will now exit...\n\n", "ERROR -- Failed to initialize", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                            return false;
                                        }

                                        DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "SoftResetEagleEngine: End RunInitMode");

                                        // Immi re-initialization completed
                                        MyTimer.IsIMMIInitializationCompleted = true;

                                        DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "SoftResetEagleEngine: Initialization completed");
                                    }
                                    break;

                                // WifiGauge waits with the minimal init at one-second polls, as in
                                // OnDoWork.
                                case WhichAppIsRunning.WifiGauge:
                                    {
                                        IfxEagleEngine.RunMinimalInitMode();

                                        bool bInitCompleted = false;

                                        do
                                        {
                                            if (Globals.IsAirhornInitCompleted)
                                            {
                                                bInitCompleted = true;
                                                break;
                                            }

                                            Thread.Sleep(1000);

                                            dtElapsedMSec = DateTime.Now - msStart;

                                        } while (!(dtElapsedMSec.TotalMilliseconds >= MAX_ELAPSED_MSEC_INITEAGLEENGINE_BEFORE_FAIL));

                                        if (!bInitCompleted)
                                        {
                                            MessageBox.Show("\nSorry -- the application failed to re-initialize (ErrCode=0x80000501).  For assistance in resolving this problem, please contact us at support@vendor.example.\n\nThe application will now exit...\n\n", "ERROR -- Failed to initialize", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                            return false;
                                        }

                                        MyTimer.IsGaugeInitializationCompleted = true;
                                    }
                                    break;

                                default:
                                    {
                                        if (!(m_oEagleEngine.RunInitMode()))
                                        {
                                            return false;
                                        }
                                    }
                                    break;
                            }

                            // Leaves acquisition paused, as after the first init.
                            Globals.PauseAnalyzerScanning = true;

                        }
                        break;

                }

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                DebugLogger.WriteToLogEx(ThisAssembly.ModuleName, "End: SoftResetEagleEngine");
            }

            return true;
        }

        /// <summary>
        /// Maps the app kind to its INI file and records it as Authorizor.TheRunningApp, then reads
        /// version and tuning values from that file. Each numeric value is stored only when it
        /// falls inside its range; otherwise the DataGlobals value stays. It always returns true,
        /// and a missing file or read error only shows a message box.
        /// </summary>
        public bool InitINI(WhichAppIsRunning eWhichAppIsRunning)
        {
            string sIniFilename = "";

            switch (eWhichAppIsRunning)
            {
                case WhichAppIsRunning.AirHORN:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "AIRHORN.INI";
                    break;

                case WhichAppIsRunning.AirHornDbx:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "AIRHORN-DUALBAND.INI";
                    break;

                case WhichAppIsRunning.WifiCopper:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "WIFICOPPER.INI";
                    break;

                case WhichAppIsRunning.WifiEagle:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "WIFIEAGLE.INI";
                    break;

                case WhichAppIsRunning.IMMITest:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "IMMITEST.INI";
                    break;

                case WhichAppIsRunning.PacCapTransmitter:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "PACCAPTRANSMITTER.INI";
                    break;

                case WhichAppIsRunning.GenericApp:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "GENERICAPP.INI";
                    break;

                case WhichAppIsRunning.AirQT:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "AIRQT.INI";
                    break;

                case WhichAppIsRunning.WifiGauge:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "NETSURVEYORPRO.INI";
                    break;

                case WhichAppIsRunning.AirHORNCtrlDriver:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "AIRHORNCTRL-DRIVER.INI";
                    break;

                case WhichAppIsRunning.VeraLink:
                    MyEncryption.Authorizor.TheRunningApp = eWhichAppIsRunning;
                    sIniFilename = "VERALINK.INI";
                    break;

                // Unknown kinds fall back to WifiEagle and its INI, which changes the running app
                // for every later switch.
                default:
                    MyEncryption.Authorizor.TheRunningApp = WhichAppIsRunning.WifiEagle;
                    sIniFilename = "WIFIEAGLE.INI";
                    break;
            }

            // The file's existence is checked in the folder of the executable.
            string sData = Path.GetDirectoryName(Application.ExecutablePath);
            sData = sData + "\\" + sIniFilename;
            if (File.Exists(sData))
            {
                try
                {
                    EvvaVel.IniFile iniFile = new EvvaVel.IniFile(sIniFilename);

                    string sMajorVersion = iniFile.IniReadValue("Version", "Major");
                    string sMinorVersion = iniFile.IniReadValue("Version", "Minor");
                    string sBuildVersion = iniFile.IniReadValue("Version", "Build");
                    string sAppVersion = "1.0.8000";
                    // All three version parts must be non-empty; for example 3, 2 and 17 give
                    // 3.2.17. If any part is missing, the string 1.0.8000 is kept.
                    if ((sMajorVersion.Length > 0) && (sMinorVersion.Length > 0) && (sBuildVersion.Length > 0))
                    {
                        sAppVersion = String.Format("{0}.{1}.{2}", sMajorVersion, sMinorVersion, sBuildVersion);
                    }
                    DataGlobals.AppVersionString = sAppVersion.ToString();

                    string sWZCService = iniFile.IniReadValue("Initialization", "WZCService");
                    // An empty INI value leaves the current WhatToDoWithWZCService unchanged.
                    if (sWZCService.Length > 0) DataGlobals.WhatToDoWithWZCService = sWZCService;

                    // 24x mode: 
                    string sReferenceBytesPerSec = iniFile.IniReadValue("24x_Mode", "ReferenceBytesPerSec");
                    if (sReferenceBytesPerSec.Length > 0)
                    {
                        // Convert.ToUInt32 throws on non-numeric or negative text, which jumps to
                        // the catch and skips all remaining keys. The bounds are exclusive: 120000
                        // is stored, while 100000 and 160000 are ignored.
                        uint dwReferenceBytesPerSec = Convert.ToUInt32(sReferenceBytesPerSec.ToString());
                        if ((dwReferenceBytesPerSec > 100000) && (dwReferenceBytesPerSec < 160000))
                        {
                            DataGlobals.BaselineTransmissionRate_24X = dwReferenceBytesPerSec;
                        }
                    }

                    // 5x mode: 
                    string sReferenceBytesPerSec_5 = iniFile.IniReadValue("5x_Mode", "ReferenceBytesPerSec");
                    if (sReferenceBytesPerSec_5.Length > 0)
                    {
                        // Stored only strictly between 650000 and 800000; for example 700000 is
                        // kept.
                        uint dwReferenceBytesPerSec_5 = Convert.ToUInt32(sReferenceBytesPerSec_5.ToString());
                        if ((dwReferenceBytesPerSec_5 > 650000) && (dwReferenceBytesPerSec_5 < 800000))
                        {
                            DataGlobals.BaselineTransmissionRate_5X = dwReferenceBytesPerSec_5;
                        }
                    }

                    // Optimal Ping Rate
                    string sOptimalRateBytesPerSec = iniFile.IniReadValue("Performance", "OptimalRateBytesPerSec");
                    if (sOptimalRateBytesPerSec.Length > 0)
                    {
                        uint dwOptimalRateBytesPerSec = Convert.ToUInt32(sOptimalRateBytesPerSec.ToString());
                        // Accepted range is 500001 to 39999999 inclusive.
                        if ((dwOptimalRateBytesPerSec > 500000) && (dwOptimalRateBytesPerSec < 40000000))
                        {
                            DataGlobals.OptimalPingRateBytesPerSec = dwOptimalRateBytesPerSec;
                        }
                    }

                    // PacketSizePerIteration
                    string sPacketSizePerIteration = iniFile.IniReadValue("Performance", "PacketSizePerIteration");
                    if (sPacketSizePerIteration.Length > 0)
                    {
                        uint dwPacketSizePerIteration = Convert.ToUInt32(sPacketSizePerIteration.ToString());
                        // Values 1 to 65536 are stored. The engine then receives the DataGlobals
                        // value even when the INI value was out of range; for example 70000 is
                        // rejected and the previous size is sent again.
                        if ((dwPacketSizePerIteration > 0) && (dwPacketSizePerIteration < 65537))
                        {
                            DataGlobals.PacketSizePerIteration = dwPacketSizePerIteration;
                        }
                        IfxEagleEngine.SetPacketSizePerIteration((int)DataGlobals.PacketSizePerIteration);
                    }

                    // LoopsPerIteration
                    string sLoopsPerIteration = iniFile.IniReadValue("Performance", "LoopsPerIteration");
                    if (sLoopsPerIteration.Length > 0)
                    {
                        uint dwLoopsPerIteration = Convert.ToUInt32(sLoopsPerIteration.ToString());
                        // Values 1 to 999 are stored; the engine again receives whatever
                        // DataGlobals holds.
                        if ((dwLoopsPerIteration > 0) && (dwLoopsPerIteration < 1000))
                        {
                            DataGlobals.LoopsPerIteration = dwLoopsPerIteration;
                        }
                        IfxEagleEngine.SetLoopsPerIteration((int)DataGlobals.LoopsPerIteration);
                    }

                    // MaxPingDelayMsec
                    string sMaxPingDelayMsec = iniFile.IniReadValue("Performance", "MaxPingDelayMsec");
                    if (sMaxPingDelayMsec.Length > 0)
                    {
                        uint dwMaxPingDelayMsec = Convert.ToUInt32(sMaxPingDelayMsec.ToString());
                        // Values 1 to 9999 ms are stored before the engine is updated with the
                        // DataGlobals value.
                        if ((dwMaxPingDelayMsec > 0) && (dwMaxPingDelayMsec < 10000))
                        {
                            DataGlobals.MaxPingDelayMsec = dwMaxPingDelayMsec;
                        }
                        IfxEagleEngine.SetMaxPingDelayMsec((int)DataGlobals.MaxPingDelayMsec);
                    }
                }
                catch (Exception)
                {
                    //Any reading errors will use default values.
                    MessageBox.Show("Error accessing " + sIniFilename + " file...", "INI File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Could not find " + sIniFilename + " file...", "Missing INI File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return true;
        }
        #endregion
        #region Take care of data logging (so it doesn't have to be done by calling application) >>>>

        /// <summary>
        /// Closes the log writer that matches the charting mode, skipping a null instance; other
        /// modes do nothing.
        /// </summary>
        public void Logger_FormClosed()
        {
            switch (DataGlobals.GlobalChartingMode)
            {
                case ChartingMode.WifiEagle:
                    {
                        if (LogWriter_Eagle.Instance != null)
                        {
                            LogWriter_Eagle.Instance.Close();
                        }
                    }
                    break;

                case ChartingMode.WifiGauge:
                    {
                        if (LogWriter_Gauge.Instance != null)
                        {
                            LogWriter_Gauge.Instance.Close();
                        }
                    }
                    break;

            }
        }

        /// <summary>
        /// Returns the scan count of the current mode's writer, or 0 for any other charting mode.
        /// </summary>
        public static int Logger_NumberOfScans()
        {
            int iResult = 0;

            switch (DataGlobals.GlobalChartingMode)
            {
                case ChartingMode.WifiEagle:
                    iResult = LogWriter_Eagle.Instance.NumberOfScans;
                    break;

                case ChartingMode.WifiGauge:
                    iResult = LogWriter_Gauge.Instance.NumberOfScans;
                    break;
            }

            return iResult;
        }

        /// <summary>
        /// Stops any recording in progress so the log file is closed before it is copied. It then
        /// asks for a destination and copies the current mode's log there, overwriting an existing
        /// file. It returns true whenever a file name was chosen, even if the copy failed; a
        /// cancelled dialog leaves FileName empty and returns false.
        /// </summary>
        public static bool btnSaveRecording_Click()
        {
            ChartingMode mode = DataGlobals.GlobalChartingMode;
            switch (mode)
            {
                case ChartingMode.WifiEagle:
                    {
                        if (LogWriter_Eagle.Instance.IsRecording())
                        {
                            LogWriter_Eagle.Instance.Close();
                        }
                        break;
                    }

                case ChartingMode.WifiGauge:
                    {
                        if (LogWriter_Gauge.Instance.IsRecording())
                        {
                            LogWriter_Gauge.Instance.Close();
                        }
                        break;
                    }

            }

            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.Filter = "Log File (*.xml)|*.xml|Log File (*.log)|*.log|All Files (*.*)|*.*";
            dlgSave.Title = "Save Most Recent Recordings In An XML Log File";
            dlgSave.InitialDirectory = Application.StartupPath + "\\DataFiles";
            // The DataFiles folder is created if missing, so the dialog can start in it.
            System.IO.Directory.CreateDirectory(dlgSave.InitialDirectory);

            dlgSave.ShowDialog();
            string sFilenameToSaveTo = dlgSave.FileName;
            
            if (sFilenameToSaveTo != "")
            {
                // Copy XML file to user-selected particular name/location
                try
                {
                    // In any other charting mode nothing is copied, but the chosen name is still
                    // written to the registry.
                    switch (DataGlobals.GlobalChartingMode)
                    {
                        case ChartingMode.WifiEagle:
                            {
                                System.IO.File.Copy(LogWriter_Eagle.Instance.LogFullPathname, sFilenameToSaveTo, true);
                            }
                            break;

                        case ChartingMode.WifiGauge:
                            {
                                System.IO.File.Copy(LogWriter_Gauge.Instance.LogFullPathname, sFilenameToSaveTo, true);
                            }
                            break;
                    }
                    
                    // CreateSubKey opens the key if it already exists. The last saved path is kept
                    // per user under HKEY_CURRENT_USER.
                    RegistryKey rCurrentUser = Registry.CurrentUser;
                    if (rCurrentUser != null)
                    {
                        RegistryKey rSoftware = rCurrentUser.CreateSubKey("SOFTWARE\\BrineTec\\Paths");
                        if (rSoftware != null)
                        {
                            rSoftware.SetValue("LastDataFile", sFilenameToSaveTo, RegistryValueKind.String);
                        }
                    }
                }
                catch (Exception)
                {
                    // The message names the current mode's source log file; in other modes it
                    // stays empty.
                    string sMsg = ""; 
                    switch (DataGlobals.GlobalChartingMode)
                    {
                        case ChartingMode.WifiEagle:
                            {
                                sMsg = "Could not access the file used for Data Recording (" + LogWriter_Eagle.Instance.LogFullPathname.ToString() + ")";
                            }
                            break;

                        case ChartingMode.WifiGauge:
                            {
                                sMsg = "Could not access the file used for Data Recording (" + LogWriter_Gauge.Instance.LogFullPathname.ToString() + ")";
                            }
                            break;
                    }
                    MessageBox.Show(sMsg, "Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if ((sFilenameToSaveTo != null) && (sFilenameToSaveTo.Length > 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens a new log for the current charting mode with the app id, format id, app version
        /// and channel count. It returns true only when this call opened a writer. It returns false
        /// if recording is already on, no client form is set (as after SimpleOpen), the mode is
        /// neither WifiEagle nor WifiGauge, or the writer's Open fails.
        /// </summary>
        public static bool btnStartRecording_Click(int iNChannelsPerScan)
        {
            switch (DataGlobals.GlobalChartingMode)
            {
                case ChartingMode.WifiEagle:
                    {
                        if (!LogWriter_Eagle.Instance.IsRecording())
                        {
                            string sAppId = LogWriter_Eagle.GetWifiEagleAppID();
                            string sFormatId = LogWriter_Eagle.GetWifiEagleFormatID();
                            string sSoftwareAppVersion = DataGlobals.AppVersionString;

                            if (ClientForm == null)
                            {
                                return false;
                            }

                            if (LogWriter_Eagle.Instance.Open(sAppId, sFormatId, sSoftwareAppVersion, iNChannelsPerScan, ClientForm))
                            {
                                return true;
                            }
                        }
                    }
                    break;

                case ChartingMode.WifiGauge:
                    {
                        if (!LogWriter_Gauge.Instance.IsRecording())
                        {
                            // For the gauge writer, the ids come from LogReader_WifiGauge_v2
                            // rather than from the writer class.
                            string sAppId = LogReader_WifiGauge_v2.GetWifiGaugeAppID();
                            string sFormatId = LogReader_WifiGauge_v2.GetWifiGaugeFormatID();
                            string sSoftwareAppVersion = DataGlobals.AppVersionString;

                            if (ClientForm == null)
                            {
                                return false;
                            }

                            if (LogWriter_Gauge.Instance.Open(sAppId, sFormatId, sSoftwareAppVersion, iNChannelsPerScan, ClientForm))
                            {
                                return true;
                            }
                        }
                    }
                    break;

            }

            return false;
        }

        /// <summary>
        /// Closes the current mode's writer only while it is recording; calling it when idle does
        /// nothing.
        /// </summary>
        public static void btnStopRecording_Click()
        {
            switch (DataGlobals.GlobalChartingMode)
            {
                case ChartingMode.WifiEagle:
                    {
                        if (LogWriter_Eagle.Instance.IsRecording())
                        {
                            LogWriter_Eagle.Instance.Close();
                        }
                    }
                    break;

                case ChartingMode.WifiGauge:
                    {
                        if (LogWriter_Gauge.Instance.IsRecording())
                        {
                            LogWriter_Gauge.Instance.Close();
                        }
                    }
                    break;

            }
        }
        #endregion
        #region 

        /// <summary>
        /// Asks the client form to exit. Off the UI thread it queues itself on the form's thread
        /// with BeginInvoke and returns at once, so worker threads are not blocked. A null or
        /// disposed form makes it a no-op, and exceptions from the callback are swallowed.
        /// </summary>
        public void NotifyClient_ExitApp()
        {
            if ((ClientForm == null) || (ClientForm.IsDisposed)) return;

            if (ClientForm.InvokeRequired)
            {
                ClientForm.BeginInvoke(new deltype00(NotifyClient_ExitApp));
                return;
            }

            try
            {
                ClientForm.Callback_ExitApp();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
