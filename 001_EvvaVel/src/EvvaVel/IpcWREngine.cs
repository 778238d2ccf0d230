/*
 * Sends commands to a local engine process over the named pipe IWEnginePipe, with one synchronous
 * round trip per call. Each static method creates its own MyPipeClient and fills a PipeData_t1
 * (numeric fields) or a PipeData_t2 (string fields) with its marshaled size, a command code, a
 * parameter count and the payload. It then passes the struct to DoWork_Synch, which marshals it to
 * bytes, writes it to the pipe and reads back a ResponseData_t1. Methods that return a value read
 * it from ServerResponse_t1 after the call. Calls must run one after another, because MyPipeClient
 * breaks into the debugger while another instance is alive and drops a command while another is in
 * flight.
 */
using System;
using System.Runtime.InteropServices; // For async delegates and Marshaling

using System.IO.Pipes;
using System.Text;





namespace EvvaVel
{
    public class IpcWREngine
    {
        /// <summary>
        /// Copies the object's marshaled layout into a managed array through a temporary HGlobal
        /// block of Marshal.SizeOf(obj) bytes. The false argument skips destroying old contents,
        /// because the block has just been allocated and holds none.
        /// </summary>
        public byte[] StructureToByteArray(object obj)
        {
            int len = Marshal.SizeOf(obj);

            byte[] arr = new byte[len];

            IntPtr ptr = Marshal.AllocHGlobal(len);

            Marshal.StructureToPtr(obj, ptr, false);

            Marshal.Copy(ptr, arr, 0, len);

            Marshal.FreeHGlobal(ptr);
            return arr;
        }




        /// <summary>
        /// Only the pipe name is stored here. MyPipeClient pairs it with server ".", the local
        /// machine, giving \\.\pipe\IWEnginePipe.
        /// </summary>
        private static string s_strNamedPipe = "IWEnginePipe";

       
        public static void Initializer()
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            // iSizeOf tells the server how long the command is, and it is also the byte count
            // DoWork_Synch marshals and writes, so it must equal the struct's marshaled size.
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emInitializer;
            // No parameters travel with this command, so only the size and the command code matter
            // to the receiver.
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            // If connecting (5-second timeout), writing or reading fails, MyPipeClient only logs
            // to the console and keeps the ResponseData_t1 it created in its constructor, so no
            // exception reaches this method.
            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Hands the main form's window handle to the engine. PipeData_t2 carries its parameters as
        /// strings, so the handle is sent as text.
        /// </summary>
        public static void WinMain(IntPtr hwndMainForm)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t2 MyClientCommand;
            MyClientCommand = new PipeData_t2();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            MyClientCommand.eEngineCmd = EngineCmds.emWinMain;
            MyClientCommand.uiNParams = 1;
            // IntPtr.ToString writes the handle in decimal; for example, a handle of 0x1A2B is
            // sent as "6699".
            MyClientCommand.strParam0 = hwndMainForm.ToString();

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The flag is passed through as an Int32 in iTrueFalse, with no check that it is 0 or 1.
        /// </summary>
        public static void TerminateEngine(Int32 iTrueFalse)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emTerminateEngine;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iTrueFalse = iTrueFalse;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }
        /////// For Favorites, we must send them one at a time
        public static void SetFavoriteFrequency(Int64 i64FavoriteFreq, Int32 iFavoriteFrequencyIndex)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emSetFavoriteFrequency;
            MyClientCommand.uiNParams = 2;
            MyClientCommand.iFavoriteFrequencyHz = i64FavoriteFreq;
            MyClientCommand.iFavoriteFrequencyIndex = iFavoriteFrequencyIndex;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }


        /// <summary>
        /// Sends every favorite before the start command, each as its own round trip. With 20
        /// favorites this makes 21 pipe connections, each one a new MyPipeClient created after the
        /// previous one has finished.
        /// </summary>
        public static void StartDaqThread
            (
            Int64 i64StartFreq, 
            Int64 i64EndFreq,
            Int64 i64RoiStartFreq,
            Int64 i64RoiEndFreq,
            Int64[] aiFavoriteFrequencies,
            Int32 iMAX_FAVORITE_FREQUENCIES
            )
        {
            // aiFavoriteFrequencies must hold at least iMAX_FAVORITE_FREQUENCIES entries. A count
            // of 0 or less sends no favorites.
            for (Int32 i = 0; i < iMAX_FAVORITE_FREQUENCIES; ++i)
            {
                SetFavoriteFrequency(aiFavoriteFrequencies[i], i);
            }

            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t2 MyClientCommand;
            MyClientCommand = new PipeData_t2();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            MyClientCommand.eEngineCmd = EngineCmds.emStartDaqThread;
            MyClientCommand.uiNParams = 4;
            // The four frequencies go as decimal strings in strParam0 through strParam3, which
            // matches uiNParams = 4; for example, 88000000 is sent as "88000000".
            MyClientCommand.strParam0 = i64StartFreq.ToString();
            MyClientCommand.strParam1 = i64EndFreq.ToString();
            MyClientCommand.strParam2 = i64RoiStartFreq.ToString();
            MyClientCommand.strParam3 = i64RoiEndFreq.ToString();

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }
       
      
        /// <summary>
        /// Sends entries 0 through count minus 1 in index order, one round trip each. A null array
        /// throws only when the count is positive, because otherwise the loop body never runs.
        /// </summary>
        public static void SetFavoriteFrequencies(Int64[] aiFavoriteFrequencies, Int32 iMAX_FAVORITE_FREQUENCIES)
        {
            for (Int32 i = 0; i < iMAX_FAVORITE_FREQUENCIES; ++i)
            {
                SetFavoriteFrequency(aiFavoriteFrequencies[i], i);
            }
        }

        public static void SetUserRegistrationCode(string strUserRegistrationCode)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t2 MyClientCommand;
            MyClientCommand = new PipeData_t2();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            MyClientCommand.eEngineCmd = EngineCmds.emSetUserRegistrationCode;
            MyClientCommand.uiNParams = 1;
            // ToString on a string returns that same string, so a null code throws
            // NullReferenceException here before anything is sent.
            MyClientCommand.strParam0 = strUserRegistrationCode.ToString();

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }
        /// <summary>
        /// Runs three steps in order: it sends the favorites, clears the peak-hold data through
        /// CalvaTro.DataGlobals, then sends the reset command with the session's four frequencies.
        /// </summary>
        public static void ResetThisSession(DaqSessionParameters oDaqSessionParameters)
        {
            // Uses MaxFavoriteFrequencies as the count, which is 0 unless it was set, so a fresh
            // DaqSessionParameters sends no favorites.
            SetFavoriteFrequencies(oDaqSessionParameters.FavoriteFrequencies, oDaqSessionParameters.MaxFavoriteFrequencies);

            CalvaTro.DataGlobals.ResetPeakHoldSignalStrengths();
            CalvaTro.DataGlobals.ResetRoiPeakHoldSignalStrengths();

            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t2 MyClientCommand;
            MyClientCommand = new PipeData_t2();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            MyClientCommand.eEngineCmd = EngineCmds.emResetThisSession;
            MyClientCommand.uiNParams = 4;
            // The frequencies are read from the parameters object at send time. Fields that were
            // never set are sent as "0".
            MyClientCommand.strParam0 = oDaqSessionParameters.StartFrequency.ToString();
            MyClientCommand.strParam1 = oDaqSessionParameters.EndFrequency.ToString();
            MyClientCommand.strParam2 = oDaqSessionParameters.RoiStartFrequency.ToString();
            MyClientCommand.strParam3 = oDaqSessionParameters.RoiEndFrequency.ToString();

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// A single Int32 flag in iTrueFalse with uiNParams = 1. The methods below that take
        /// iTrueFalse have the same shape and differ only in their command code.
        /// </summary>
        public static void EnableRecordingMode(Int32 iTrueFalse)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emEnableRecordingMode;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iTrueFalse = iTrueFalse;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        public static void EnableDemoMode(Int32 iTrueFalse)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emEnableDemoMode;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iTrueFalse = iTrueFalse;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        public static void EnableVerboseMode(Int32 iTrueFalse)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emEnableVerboseMode;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iTrueFalse = iTrueFalse;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Reports a display state to the engine as the same one-flag PipeData_t1 as the Enable
        /// methods.
        /// </summary>
        public static void RoiSpectrumIsDisplayed(Int32 iTrueFalse)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRoiSpectrumIsDisplayed;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iTrueFalse = iTrueFalse;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// Returns the engine's uiRetValue cast to Int32. After a failed round trip it returns
        /// whatever that field holds in the default response, because there is no separate failure
        /// result.
        /// </summary>
        public static Int32 GetPointsPerScan()
        {
            Int32 iRetVal = 0;
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emGetPointsPerScan;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
            iRetVal = (Int32)SaldResponse.uiRetValue;
            return iRetVal;
        }
        /// <summary>
        /// Takes the same single-flag form as the Enable methods, under its own command code.
        /// </summary>
        public static void ActivateDaq(Int32 iTrueFalse)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emActivateDaq;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iTrueFalse = iTrueFalse;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }
        /// <summary>
        /// Numeric settings travel in iParam0 of a PipeData_t1 rather than as a string, and the
        /// value is sent unchanged.
        /// </summary>
        public static void SetPerceivedFreqCorrection(Int32 iPerceivedFreqCorrection)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emSetPerceivedFreqCorrection;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iParam0 = iPerceivedFreqCorrection;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }
        /// <summary>
        /// Same shape as SetPerceivedFreqCorrection, and the attenuation value is not range-checked
        /// on this side.
        /// </summary>
        public static void SetAttenuation(Int32 iAttenuation)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emSetAttenuation;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iParam0 = iAttenuation;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }

        /// <summary>
        /// The FFT size is sent as given under the command code emFFTSize; nothing here checks it
        /// against any allowed set.
        /// </summary>
        public static void SetFFTSize(Int32 iFFTSize)
        {
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emFFTSize;
            MyClientCommand.uiNParams = 1;
            MyClientCommand.iParam0 = iFFTSize;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
        }
        /// <summary>
        /// Returns uiRetValue as Int32. QueryDeviceForSerialNumber treats 0 as success and any
        /// other value as failure.
        /// </summary>
        public static Int32 RegisterOpen()
        {
            Int32 iRetVal = 0;
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRegisterOpen;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;

            iRetVal = (Int32)SaldResponse.uiRetValue;
            return iRetVal;
        }
        /// <summary>
        /// Same parameterless shape as RegisterOpen; it returns uiRetValue as Int32.
        /// </summary>
        public static Int32 RegisterClose()
        {
            Int32 iRetVal = 0;
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRegisterClose;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;

            iRetVal = (Int32)SaldResponse.uiRetValue;
            return iRetVal;
        }

        /// <summary>
        /// Frequency queries read the 64-bit ui64RetValue rather than uiRetValue, then cast it to
        /// Int64.
        /// </summary>
        public static Int64 RegisterGetMinFrequency()
        {
            Int64 i64RetVal = 0;
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRegisterGetMinFrequency;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
            i64RetVal = (Int64)SaldResponse.ui64RetValue;
            return i64RetVal;
        }

        /// <summary>
        /// Mirrors RegisterGetMinFrequency with its own command code; the result also comes from
        /// ui64RetValue.
        /// </summary>
        public static Int64 RegisterGetMaxFrequency()
        {
            Int64 i64RetVal = 0;
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRegisterGetMaxFrequency;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
            i64RetVal = (Int64)SaldResponse.ui64RetValue;
            return i64RetVal;
        }

        /// <summary>
        /// Returns false only when RegisterOpen gives a nonzero result, and in that case both ref
        /// strings are left untouched. Otherwise it returns true after two more round trips.
        /// </summary>
        public static Boolean QueryDeviceForSerialNumber(ref string strSerialNumber, ref string strProductName)
        {
            if (RegisterOpen() != 0)
            {
                return false;
            }

            // 256 is only the initial capacity of each builder; StringBuilder grows if the reply
            // text is longer.
            const Int32 BUFFER_SIZE = 256;

            StringBuilder csbSerialNumber;
            csbSerialNumber = new StringBuilder(BUFFER_SIZE);

            // RegisterGetSerialNumber always returns 0 as written, so this branch always runs and
            // strSerialNumber is overwritten with the reply text.
            if (EvvaVel.IpcWREngine.RegisterGetSerialNumber(ref csbSerialNumber) == 0)
            {
                strSerialNumber = csbSerialNumber.ToString();
            }
            StringBuilder csbProductName;
            csbProductName = new StringBuilder(BUFFER_SIZE);

            // Same as above: RegisterGetProductName always returns 0, so strProductName is always
            // replaced.
            if (EvvaVel.IpcWREngine.RegisterGetProductName(ref csbProductName) == 0)
            {
                strProductName = csbProductName.ToString();
            }

            return true;
        }

        /// <summary>
        /// iRetVal is never changed, so the result is always 0. The text comes back in strRetValue.
        /// </summary>
        public static Int32 RegisterGetSerialNumber(ref StringBuilder strSerialNumber)
        {
            Int32 iRetVal = 0;

            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRegisterGetSerialNumber;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
            // Inserts at position 0, so the reply text ends up ahead of anything the builder
            // already holds; callers pass an empty builder.
            strSerialNumber.Insert(0, SaldResponse.strRetValue);

            return iRetVal;
        }

        /// <summary>
        /// Same pattern as RegisterGetSerialNumber under a different command code, and it also
        /// always returns 0.
        /// </summary>
        public static Int32 RegisterGetProductName(ref StringBuilder strProductName)
        {
            Int32 iRetVal = 0;

            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emRegisterGetProductName;
            MyClientCommand.uiNParams = 0;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;
            strProductName.Insert(0, SaldResponse.strRetValue);
            return iRetVal;
        }

        /// <summary>
        /// Unlike the other numeric commands, the two range limits go as doubles in their own
        /// fields with uiNParams = 2. The bucket count comes back in uiRetValue, cast to Int32.
        /// </summary>
        public static Int32 GetNBuckets(Double dSpectrumStartFrequency, Double dSpectrumEndFrequency)
        {
            Int32 iRetVal = 0;
            MyPipeClient pipeClient = new MyPipeClient(s_strNamedPipe);

            // Build up command in structure
            PipeData_t1 MyClientCommand;
            MyClientCommand = new PipeData_t1();
            MyClientCommand.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            MyClientCommand.eEngineCmd = EngineCmds.emGetNBuckets;
            MyClientCommand.uiNParams = 2;
            MyClientCommand.dSpectrumStartFrequencyHz = dSpectrumStartFrequency;
            MyClientCommand.dSpectrumEndFrequencyHz = dSpectrumEndFrequency;

            // Marshall the structure into a byte array for sending.
            pipeClient.DoWork_Synch(MyClientCommand, MyClientCommand.iSizeOf);

            ResponseData_t1 SaldResponse = pipeClient.ServerResponse_t1;

            iRetVal = (Int32)SaldResponse.uiRetValue;
            return iRetVal;
        }
       
    }
}
