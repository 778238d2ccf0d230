/*
 * Sends commands to the engine on the named pipe "TemplateEnginePipe", one fresh MyPipeClient per
 * request, using the same request pattern as the other Ipc class. It adds composite operations:
 * StartDaqThread and ResetThisSession first send every favorite frequency, one exchange each, and
 * only then send their own command. QueryDeviceForSerialNumber chains register calls on
 * IpcWREngine. Frequencies travel either in dedicated numeric fields of PipeData_t1 or as text in
 * the four string slots of PipeData_t2. Depending on the method, return values come from
 * uiRetValue, ui64RetValue or strRetValue.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace EvvaVel
{
    public class IpcTemplate
    {
        /// <summary>
        /// The only state shared by the methods; every call opens its own client on this name.
        /// </summary>
        private static string s_strNamedPipe = "TemplateEnginePipe";

        public IpcTemplate()
        {
        }

        /// <summary>
        /// Produces exactly Marshal.SizeOf(obj) bytes, the same length measure the commands store
        /// in iSizeOf.
        /// </summary>
        public byte[] StructureToByteArray(object obj)
        {
            int iLength = Marshal.SizeOf(obj);
            byte[] abBuffer = new byte[iLength];
            // Unmanaged staging buffer, because StructureToPtr writes only through a native
            // pointer; it is released right after the copy.
            IntPtr hMemory = Marshal.AllocHGlobal(iLength);
            // The memory is freshly allocated, so there is nothing old to release.
            Marshal.StructureToPtr(obj, hMemory, false);
            Marshal.Copy(hMemory, abBuffer, 0, iLength);
            Marshal.FreeHGlobal(hMemory);
            return abBuffer;
        }

        public static void Initializer()
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emInitializer;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The handle goes as decimal text in strParam0, so a handle of 0x1A2B becomes "6699".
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
        /// The flag travels in iTrueFalse with uiNParams 1; nothing on this side limits it to
        /// particular values.
        /// </summary>
        public static void TerminateEngine(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emTerminateEngine;
            oPipeData.uiNParams = 1;
            oPipeData.iTrueFalse = iTrueFalse;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Sends one favorite in two fields, the frequency in iFavoriteFrequencyHz and its slot in
        /// iFavoriteFrequencyIndex, with uiNParams 2. For example, (2412000000, 0) fills slot 0.
        /// </summary>
        public static void SetFavoriteFrequency(long i64FavoriteFreq, int iFavoriteFrequencyIndex)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emSetFavoriteFrequency;
            oPipeData.uiNParams = 2;
            oPipeData.iFavoriteFrequencyHz = i64FavoriteFreq;
            oPipeData.iFavoriteFrequencyIndex = iFavoriteFrequencyIndex;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Order matters here: all favorites are sent before the start command, so with 4 favorites
        /// the call makes 5 exchanges. The array needs at least iMAX_FAVORITE_FREQUENCIES elements.
        /// A shorter one throws IndexOutOfRangeException partway through, after the earlier
        /// favorites were already sent, and a value of zero or less sends no favorites at all.
        /// </summary>
        public static void StartDaqThread(long i64StartFreq, long i64EndFreq, long i64RoiStartFreq, long i64RoiEndFreq, long[] aiFavoriteFrequencies, int iMAX_FAVORITE_FREQUENCIES)
        {
            for (int i = 0; i < iMAX_FAVORITE_FREQUENCIES; i++)
            {
                SetFavoriteFrequency(aiFavoriteFrequencies[i], i);
            }

            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emStartDaqThread;
            oPipeData.uiNParams = 4;
            // The four bounds go as decimal text in a fixed order, start, end, ROI start and ROI
            // end, so 2400000000 travels as "2400000000". uiNParams 4 marks all four slots as
            // filled.
            oPipeData.strParam0 = i64StartFreq.ToString();
            oPipeData.strParam1 = i64EndFreq.ToString();
            oPipeData.strParam2 = i64RoiStartFreq.ToString();
            oPipeData.strParam3 = i64RoiEndFreq.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Runs the same favorite loop as StartDaqThread without starting anything, and has the
        /// same array-length precondition.
        /// </summary>
        public static void SetFavoriteFrequencies(long[] aiFavoriteFrequencies, int iMAX_FAVORITE_FREQUENCIES)
        {
            for (int i = 0; i < iMAX_FAVORITE_FREQUENCIES; i++)
            {
                SetFavoriteFrequency(aiFavoriteFrequencies[i], i);
            }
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
        /// Runs in three steps: it sends the favorites, clears the local peak-hold data through
        /// CalvaTro.DataGlobals, and then sends emResetThisSession with the same four-string
        /// frequency layout as StartDaqThread.
        /// </summary>
        public static void ResetThisSession(DaqSessionParameters oDaqSessionParameters)
        {
            SetFavoriteFrequencies(oDaqSessionParameters.FavoriteFrequencies, oDaqSessionParameters.MaxFavoriteFrequencies);

            // The local peak-hold values are cleared before the engine receives the reset command.
            CalvaTro.DataGlobals.ResetPeakHoldSignalStrengths();
            CalvaTro.DataGlobals.ResetRoiPeakHoldSignalStrengths();

            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t2 oPipeData = new PipeData_t2();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            oPipeData.eEngineCmd = EngineCmds.emResetThisSession;
            oPipeData.uiNParams = 4;
            // The session's frequencies are taken from DaqSessionParameters properties in the same
            // start, end, ROI start and ROI end order used by StartDaqThread.
            oPipeData.strParam0 = oDaqSessionParameters.StartFrequency.ToString();
            oPipeData.strParam1 = oDaqSessionParameters.EndFrequency.ToString();
            oPipeData.strParam2 = oDaqSessionParameters.RoiStartFrequency.ToString();
            oPipeData.strParam3 = oDaqSessionParameters.RoiEndFrequency.ToString();
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The recording switch travels in iTrueFalse, like the demo and verbose switches below it.
        /// </summary>
        public static void EnableRecordingMode(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emEnableRecordingMode;
            oPipeData.uiNParams = 1;
            oPipeData.iTrueFalse = iTrueFalse;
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
        /// Reports the display state of the ROI spectrum to the engine through the iTrueFalse
        /// field.
        /// </summary>
        public static void RoiSpectrumIsDisplayed(int iTrueFalse)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRoiSpectrumIsDisplayed;
            oPipeData.uiNParams = 1;
            oPipeData.iTrueFalse = iTrueFalse;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// A query with no parameters; the engine's point count comes back as uiRetValue cast to
        /// int.
        /// </summary>
        public static int GetPointsPerScan()
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emGetPointsPerScan;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }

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
        /// The attenuation value goes unchanged into iParam0, with no range check on this side.
        /// </summary>
        public static void SetAttenuation(int iAttenuation)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emSetAttenuation;
            oPipeData.uiNParams = 1;
            oPipeData.iParam0 = iAttenuation;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The command code here is emFFTSize, and the size travels unchecked in iParam0.
        /// </summary>
        public static void SetFFTSize(int iFFTSize)
        {
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emFFTSize;
            oPipeData.uiNParams = 1;
            oPipeData.iParam0 = iFFTSize;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
        }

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

        /// <summary>
        /// Reads ui64RetValue instead of uiRetValue, so the frequency comes back through the
        /// response's 64-bit result field.
        /// </summary>
        public static long RegisterGetMinFrequency()
        {
            long i64RetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRegisterGetMinFrequency;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            i64RetValue = (long)oPipeClient.ServerResponse_t1.ui64RetValue;
            return i64RetValue;
        }

        public static long RegisterGetMaxFrequency()
        {
            long i64RetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRegisterGetMaxFrequency;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            i64RetValue = (long)oPipeClient.ServerResponse_t1.ui64RetValue;
            return i64RetValue;
        }

        /// <summary>
        /// The register calls go to IpcWREngine, not to this class's methods of the same names. It
        /// returns false only when RegisterOpen there returns nonzero, and true otherwise, even if
        /// both lookups fail. Each ref string is assigned only when its lookup returns 0, so on
        /// failure the caller's value stays unchanged.
        /// </summary>
        public static bool QueryDeviceForSerialNumber(ref string strSerialNumber, ref string strProductName)
        {
            if (IpcWREngine.RegisterOpen() != 0)
            {
                return false;
            }

            // 256 is only the builder's initial capacity, and it can grow past that. The same
            // builder is passed to both lookups without being cleared between them.
            StringBuilder sbBuffer = new StringBuilder(256);

            if (IpcWREngine.RegisterGetSerialNumber(ref sbBuffer) == 0)
            {
                strSerialNumber = sbBuffer.ToString();
            }

            if (IpcWREngine.RegisterGetProductName(ref sbBuffer) == 0)
            {
                strProductName = sbBuffer.ToString();
            }

            return true;
        }

        /// <summary>
        /// iRetValue is never changed, so this always returns 0. The server's text is inserted at
        /// position 0 of the caller's builder, in front of any existing content, so a builder
        /// holding "X" and a reply of "AB" give "ABX".
        /// </summary>
        public static int RegisterGetSerialNumber(ref StringBuilder strSerialNumber)
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRegisterGetSerialNumber;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
            strSerialNumber.Insert(0, oResponse.strRetValue);
            return iRetValue;
        }

        /// <summary>
        /// Works like RegisterGetSerialNumber: it always returns 0 and inserts strRetValue at the
        /// start of the caller's builder.
        /// </summary>
        public static int RegisterGetProductName(ref StringBuilder strProductName)
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emRegisterGetProductName;
            oPipeData.uiNParams = 0;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            ResponseData_t1 oResponse = oPipeClient.ServerResponse_t1;
            strProductName.Insert(0, oResponse.strRetValue);
            return iRetValue;
        }

        /// <summary>
        /// Sends both spectrum bounds as doubles in their dedicated Hz fields with uiNParams 2, and
        /// returns the bucket count from uiRetValue as an int.
        /// </summary>
        public static int GetNBuckets(double dSpectrumStartFrequency, double dSpectrumEndFrequency)
        {
            int iRetValue = 0;
            MyPipeClient oPipeClient = new MyPipeClient(s_strNamedPipe);
            PipeData_t1 oPipeData = new PipeData_t1();
            oPipeData.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            oPipeData.eEngineCmd = EngineCmds.emGetNBuckets;
            oPipeData.uiNParams = 2;
            oPipeData.dSpectrumStartFrequencyHz = dSpectrumStartFrequency;
            oPipeData.dSpectrumEndFrequencyHz = dSpectrumEndFrequency;
            oPipeClient.DoWork_Synch((object)oPipeData, oPipeData.iSizeOf);
            iRetValue = (int)oPipeClient.ServerResponse_t1.uiRetValue;
            return iRetValue;
        }
    }
}
