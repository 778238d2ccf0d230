/*
 * Sends each engine command as one request over the named pipe held in s_strNamedPipe. Every
 * static method builds a fresh MyPipeClient and fills one request struct: a PipeData_t1 for
 * numeric fields or a PipeData_t2 for string fields. Each request gets the struct's marshaled
 * size, a command code from EngineCmds and a parameter count, then goes to DoWork_Synch, after
 * which ServerResponse_t1 is read. No client object outlives a call, so the pipe name is the only
 * state the methods share. Methods that return an int take it from the response's uiRetValue, and
 * the others return nothing to the caller.
 */
using System;
using System.Runtime.InteropServices;

namespace EvvaVel
{
    public class IpcSleuth
    {
        /// <summary>
        /// Static and not readonly, and no method caches a client, so assigning a new name here
        /// redirects every later call in the class.
        /// </summary>
        private static string s_strNamedPipe = "SleuthEnginePipe";

        public IpcSleuth()
        {
        }

        /// <summary>
        /// Copies a structure's marshaled bytes into a managed array whose length equals
        /// Marshal.SizeOf(obj), so a structure that marshals to 16 bytes yields a 16-byte array.
        /// obj must be a type the marshaller can lay out, otherwise Marshal.SizeOf throws before
        /// any memory is allocated.
        /// </summary>
        public byte[] StructureToByteArray(object obj)
        {
            int iLength = Marshal.SizeOf(obj);
            byte[] abBuffer = new byte[iLength];
            // StructureToPtr can only write to native memory, so the bytes are laid out in this
            // unmanaged buffer first and then copied back into the managed array.
            IntPtr hMemory = Marshal.AllocHGlobal(iLength);
            // The memory is freshly allocated, so there is nothing old to release.
            Marshal.StructureToPtr(obj, hMemory, false);
            Marshal.Copy(hMemory, abBuffer, 0, iLength);
            // Freed only after Marshal.Copy has finished reading the buffer; swapping these two
            // lines would copy from released memory.
            Marshal.FreeHGlobal(hMemory);
            return abBuffer;
        }

        /// <summary>
        /// Sends emInitializer with uiNParams 0; PipeData_t1 is enough because nothing has to
        /// travel as text.
        /// </summary>
        public static void Initializer()
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            // iSizeOf holds the unmanaged marshaled size, not a managed one, and the same value is
            // passed as DoWork_Synch's length argument, so the request carries its own byte count.
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emInitializer;
            oPipeData.uiNParams = 0;
            // All request fields have to be filled before this call, because the struct is handed
            // over here.
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            // Read only after DoWork_Synch returns, so the reply belongs to this request and not
            // to an earlier one.
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The window handle is sent as text in PipeData_t2's strParam0: IntPtr.ToString gives its
        /// decimal value, so a handle of 0x1A2B becomes "6699".
        /// </summary>
        public static void WinMain(IntPtr hwndMainForm)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emWinMain;
            oPipeData.uiNParams = 1;
            oPipeData.strParam0 = hwndMainForm.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Uses the same decimal-text encoding of a handle as WinMain, under the
        /// emSetCurrentSplashScreen code.
        /// </summary>
        public static void SetCurrentSplashScreen(IntPtr hwndSplashScreen)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emSetCurrentSplashScreen;
            oPipeData.uiNParams = 1;
            oPipeData.strParam0 = hwndSplashScreen.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// In this class the start command carries no arguments; only the command code and a zero
        /// parameter count are sent.
        /// </summary>
        public static void StartDaqThread()
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emStartDaqThread;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void TerminateEngine(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emTerminateEngine;
            oPipeData.uiNParams = 1;
            // Boolean-like switches travel in the dedicated iTrueFalse field, while numeric
            // settings use iParam0. uiNParams is 1 in both cases, so only the command code tells
            // them apart.
            oPipeData.iTrueFalse = iTrueFalse;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void SetPointsPerScan(int iPointsPerScan)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emSetPointsPerScan;
            oPipeData.uiNParams = 1;
            // The point count goes unchanged into iParam0; nothing on this side checks its range,
            // so zero or negative values are passed exactly as given.
            oPipeData.iParam0 = iPointsPerScan;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void EnableDemoMode(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emEnableDemoMode;
            oPipeData.uiNParams = 1;
            oPipeData.iTrueFalse = iTrueFalse;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Returns the engine's answer as an int taken from uiRetValue; the meaning of each value
        /// is set by the pipe server.
        /// </summary>
        public static int VerifyPhysicalMacAddress(string strMACAddress)
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emVerifyPhysicalMacAddress;
            oPipeData.uiNParams = 1;
            // ToString on a string returns the same text, so a null address throws
            // NullReferenceException here, before DoWork_Synch sends anything.
            oPipeData.strParam0 = strMACAddress.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            // The initial 0 in iRetValue is always overwritten by this cast once the exchange has
            // run.
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }

        /// <summary>
        /// Like the other string setters, it passes the text verbatim in strParam0 with uiNParams
        /// 1; a null name throws on the ToString call.
        /// </summary>
        public static void SetActiveServiceName(string strServiceName)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emSetActiveServiceName;
            oPipeData.uiNParams = 1;
            oPipeData.strParam0 = strServiceName.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void SetComputedEncryptedCipher(string strComputedEncryptedCipher)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emSetComputedEncryptedCipher;
            oPipeData.uiNParams = 1;
            oPipeData.strParam0 = strComputedEncryptedCipher.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void SetUserRegistrationCode(string strUserRegistrationCode)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emSetUserRegistrationCode;
            oPipeData.uiNParams = 1;
            oPipeData.strParam0 = strUserRegistrationCode.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Shares the iTrueFalse encoding with TerminateEngine, EnableDemoMode and
        /// EnableVerboseMode, and differs from them only in its command code.
        /// </summary>
        public static void ActivateDaq(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emActivateDaq;
            oPipeData.uiNParams = 1;
            oPipeData.iTrueFalse = iTrueFalse;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// RegisterOpen and RegisterClose differ only in command code; each returns the server's
        /// uiRetValue as an int.
        /// </summary>
        public static int RegisterOpen()
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRegisterOpen;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }

        public static int RegisterClose()
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRegisterClose;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }

        public static void EnableVerboseMode(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emEnableVerboseMode;
            oPipeData.uiNParams = 1;
            oPipeData.iTrueFalse = iTrueFalse;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The calibration start and end bounds are sent one per call, each in its own exchange,
        /// and nothing here checks that the start lies below the end.
        /// </summary>
        public static void SetCalibStartFreqMHz(int iCalibStartFreqMHz)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emSetCalibStartFreqMHz;
            oPipeData.uiNParams = 1;
            oPipeData.iParam0 = iCalibStartFreqMHz;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void SetCalibEndFreqMHz(int iCalibEndFreqMHz)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emSetCalibEndFreqMHz;
            oPipeData.uiNParams = 1;
            oPipeData.iParam0 = iCalibEndFreqMHz;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// A notification with no parameters: only the command code and a zero count are sent.
        /// </summary>
        public static void ResetButtonWasPressed()
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emResetButtonWasPressed;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        public static void ResetBestChannel()
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emResetBestChannel;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// A query with no parameters; the result comes back in uiRetValue rather than in any
        /// request field.
        /// </summary>
        public static int GetMaxPlottedPoints()
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emGetMaxPlottedPoints;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }

        public static int IsDaqNowRunning()
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emIsDaqNowRunning;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }

        /// <summary>
        /// Each read of this counter costs one new MyPipeClient and one DoWork_Synch, so polling it
        /// in a loop performs one full exchange per value.
        /// </summary>
        public static int WifiCard_ThreadStub_LoopCounter()
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emWifiCard_ThreadStub_LoopCounter;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }
    }
}
