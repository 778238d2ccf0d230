/*
 * Turns each engine command into one fixed-layout structure and sends it over a local named pipe,
 * with one blocking exchange per call. Each public static sender builds a PipeData_t1 (numeric
 * fields) or a PipeData_t2 (text fields) and stamps it with its marshalled size, command code and
 * parameter count. It then hands the structure to a new MyPipeClient, whose DoWork_Synch marshals
 * it, connects, writes it and reads one ResponseData_t1 reply. A new client may first wait up to
 * two seconds (20 × 100 ms) while another is still counted. A command that starts while another
 * exchange is running is dropped, so calls belong on one thread in sequence.
 */
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;

namespace EvvaVel
{
    /// <summary>
    /// This class mediates communications of various types with the Engine.
    /// The comms channel here is a Named PIPE.
    /// 
    /// One can imagine:
    ///     (A) EngineIpcCmdObs - Send a command data struct to the Engine and wait for a reply from the Server...
    /// </summary>
    public class IpcWREngine
    {
        /// <summary>
        /// Name of the pipe on the local machine; MyPipeClient connects with server name ".". If no
        /// server pipe with this name accepts within five seconds, the connect throws inside
        /// MyPipeClient, where it is caught and logged, and the command is not delivered.
        /// </summary>
        private static string s_strNamedPipe = "IWEnginePipe";

        #region pointer to the unmanaged world
        //Convert a structure to a byte array:
        //
        //    Define a structure.
        //
        //    Use SizeOf to find the size of the structure.
        //
        //    Use StructureToPtr to convert the structure to an IntPtr.
        //
        //    Use Copy to convert the IntPtr to a byte array.
        //
        //    Return the byte array.
        public byte[] StructureToByteArray(Object obj)
        {
            int len = Marshal.SizeOf(obj);

            byte[] arr = new byte[len];

            IntPtr ptr = Marshal.AllocHGlobal(len);
            try
            {
                // fDeleteOld is false because the block was just allocated and holds no earlier
                // structure whose embedded memory would need freeing.
                Marshal.StructureToPtr(obj, ptr, false);

                Marshal.Copy(ptr, arr, 0, len);

                // Releases any unmanaged memory the marshaller allocated for reference fields,
                // such as strings, before the block itself is freed.
                Marshal.DestroyStructure(ptr, obj.GetType());
            }
            finally
            {
                // Runs even when marshalling throws, so the AllocHGlobal block is released on
                // every path.
                Marshal.FreeHGlobal(ptr);
            }

            return arr;
        }
        #endregion
        /// <summary>
        /// Uses uiNParams = 0, so none of the payload fields carry a value for this command.
        /// </summary>
        public static void Initializer()
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            // The marshalled size of the whole structure is also the byte count DoWork_Synch
            // writes, so the engine receives exactly one structure per message.
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emInitializer;
            myPipeData_t1.uiNParams = 0;
            // Blocks until the exchange ends or fails. DoWork_Synch and MyPipeClient catch
            // connection, write and read errors and log them to the console, so none reach the
            // caller.
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                // ServerResponse_t1 holds a decoded reply only when the read returned exactly
                // Marshal.SizeOf(ResponseData_t1) bytes. Otherwise it is still the response object
                // the MyPipeClient constructor created.
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// PipeData_t2 carries its parameters as strings, so the window handle is sent as decimal
        /// text. For example, handle 0x000A0B2C arrives in strParam0 as "658220".
        /// </summary>
        public static void WinMain(IntPtr hwndMainForm)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t2 marshalling and transmission
            PipeData_t2 myPipeData_t2 = new PipeData_t2();
            myPipeData_t2.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            myPipeData_t2.eEngineCmd = EngineCmds.emWinMain;
            myPipeData_t2.uiNParams = 1;
            myPipeData_t2.strParam0 = hwndMainForm.ToString();
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t2, myPipeData_t2.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// The int flag travels unchanged in iTrueFalse with uiNParams = 1; this side does no
        /// conversion or range check.
        /// </summary>
        public static void TerminateEngine(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emTerminateEngine;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Sends one table slot: the frequency in iFavoriteFrequencyHz and its slot number in
        /// iFavoriteFrequencyIndex, with uiNParams = 2. The index is sent as given. The table
        /// senders below call this method once per slot, and each call is a separate connect, write
        /// and read.
        /// </summary>
        public static void SetFavoriteFrequency(long i64FavoriteFreq, int iFavoriteFrequencyIndex)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetFavoriteFrequency;
            myPipeData_t1.uiNParams = 2;
            myPipeData_t1.iFavoriteFrequencyHz = i64FavoriteFreq;
            myPipeData_t1.iFavoriteFrequencyIndex = iFavoriteFrequencyIndex;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Sends a band as start frequency, end frequency and slot index, with uiNParams = 3. The
        /// order of start and end is passed through as given.
        /// </summary>
        public static void SetBandToScan(long i64StartFreq, long i64EndFreq, int iBandIndex)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetBandToScan;
            myPipeData_t1.uiNParams = 3;
            myPipeData_t1.i64StartFreq = i64StartFreq;
            myPipeData_t1.i64EndFreq = i64EndFreq;
            myPipeData_t1.iBandIndex = iBandIndex;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Loads the favorite table first and then sends the start command, so the engine has every
        /// slot before acquisition starts. The loop reads aiFavoriteFrequencies[0] to
        /// [iMAX_FAVORITE_FREQUENCIES - 1], so the array must hold at least that many entries.
        /// Otherwise IndexOutOfRangeException is thrown after the earlier slots were already sent.
        /// With a count of 3 this costs four pipe exchanges; with 0 only the start command goes
        /// out.
        /// </summary>
        public static void StartDaqThread(long i64StartFreq, long i64EndFreq, long i64RoiStartFreq, long i64RoiEndFreq,
                                          long[] aiFavoriteFrequencies, int iMAX_FAVORITE_FREQUENCIES)
        {
            int iIndex = 0;
            for (iIndex = 0; iIndex < iMAX_FAVORITE_FREQUENCIES; iIndex++)
            {
                SetFavoriteFrequency(aiFavoriteFrequencies[iIndex], iIndex);
            }
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t2 marshalling and transmission
                PipeData_t2 myPipeData_t2 = new PipeData_t2();
                myPipeData_t2.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
                myPipeData_t2.eEngineCmd = EngineCmds.emStartDaqThread;
                myPipeData_t2.uiNParams = 4;
                // The four bounds go as decimal strings in strParam0 to strParam3, in the order
                // start, end, ROI start, ROI end; for example, 88000000 becomes "88000000".
                myPipeData_t2.strParam0 = i64StartFreq.ToString();
                myPipeData_t2.strParam1 = i64EndFreq.ToString();
                myPipeData_t2.strParam2 = i64RoiStartFreq.ToString();
                myPipeData_t2.strParam3 = i64RoiEndFreq.ToString();
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t2, myPipeData_t2.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                }
                #endregion
            }
        }
        /// <summary>
        /// Same slot loop as StartDaqThread, without the start command: slot i gets
        /// aiFavoriteFrequencies[i] for each i below the count, one exchange each. A null array
        /// with a positive count throws NullReferenceException on the first slot.
        /// </summary>
        public static void SetFavoriteFrequencies(long[] aiFavoriteFrequencies, int iMAX_FAVORITE_FREQUENCIES)
        {
            for (int iFavFreqIndex = 0; iFavFreqIndex < iMAX_FAVORITE_FREQUENCIES; iFavFreqIndex++)
            {
                SetFavoriteFrequency(aiFavoriteFrequencies[iFavFreqIndex], iFavFreqIndex);
            }
        }

        /// <summary>
        /// The code travels as text in strParam0. Calling ToString on the argument means a null
        /// code throws NullReferenceException here, before any pipe is opened.
        /// </summary>
        public static void SetUserRegistrationCode(String strUserRegistrationCode)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t2 marshalling and transmission
            PipeData_t2 myPipeData_t2 = new PipeData_t2();
            myPipeData_t2.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            myPipeData_t2.eEngineCmd = EngineCmds.emSetUserRegistrationCode;
            myPipeData_t2.uiNParams = 1;
            myPipeData_t2.strParam0 = strUserRegistrationCode.ToString();
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t2, myPipeData_t2.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Replays a session in a fixed order. First it sends the favorite table, using
        /// MaxFavoriteFrequencies as the slot count, which is 0 in a new DaqSessionParameters, so
        /// no slots are sent. Next it runs the two peak-hold resets on CalvaTro.DataGlobals in this
        /// process, not over the pipe. Last it sends the reset command with the four range bounds
        /// as strings. NBuckets is not sent.
        /// </summary>
        public static void ResetThisSession(DaqSessionParameters oDaqSessionParameters)
        {
            SetFavoriteFrequencies(oDaqSessionParameters.FavoriteFrequencies, oDaqSessionParameters.MaxFavoriteFrequencies);
            CalvaTro.DataGlobals.ResetPeakHoldSignalStrengths();
            CalvaTro.DataGlobals.ResetRoiPeakHoldSignalStrengths();

            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t2 marshalling and transmission
                PipeData_t2 myPipeData_t2 = new PipeData_t2();
                myPipeData_t2.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
                myPipeData_t2.eEngineCmd = EngineCmds.emResetThisSession;
                // Four parameters, in the same string order as StartDaqThread: start, end, ROI
                // start, ROI end.
                myPipeData_t2.uiNParams = 4;
                myPipeData_t2.strParam0 = oDaqSessionParameters.StartFrequency.ToString();
                myPipeData_t2.strParam1 = oDaqSessionParameters.EndFrequency.ToString();
                myPipeData_t2.strParam2 = oDaqSessionParameters.RoiStartFrequency.ToString();
                myPipeData_t2.strParam3 = oDaqSessionParameters.RoiEndFrequency.ToString();
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t2, myPipeData_t2.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                }
                #endregion
            }
        }
        /// <summary>
        /// The inner brace block only scopes the client and the message. The command is the usual
        /// one-flag PipeData_t1 carrying iTrueFalse.
        /// </summary>
        public static void EnableRecordingMode(int iTrueFalse)
        {
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emEnableRecordingMode;
                myPipeData_t1.uiNParams = 1;
                myPipeData_t1.iTrueFalse = iTrueFalse;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                }
                #endregion
            }
        }
        /// <summary>
        /// Same one-flag pattern as EnableRecordingMode, using the demo-mode command code.
        /// </summary>
        public static void EnableDemoMode(int iTrueFalse)
        {
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emEnableDemoMode;
                myPipeData_t1.uiNParams = 1;
                myPipeData_t1.iTrueFalse = iTrueFalse;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                }
                #endregion
            }
        }
        /// <summary>
        /// One flag in iTrueFalse, sent as given.
        /// </summary>
        public static void EnableVerboseMode(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emEnableVerboseMode;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Sends one flag in iTrueFalse under emRoiSpectrumIsDisplayed, telling the engine whether
        /// the ROI spectrum is on screen.
        /// </summary>
        public static void RoiSpectrumIsDisplayed(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emRoiSpectrumIsDisplayed;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// The flag goes unchanged in iTrueFalse under emActivateDaq; this side keeps no record of
        /// the state that was sent.
        /// </summary>
        public static void ActivateDaq(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emActivateDaq;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Unlike the flag commands, the value goes in iParam0, the generic integer slot, and is
        /// sent without a range check.
        /// </summary>
        public static void SetAttenuation(int iAttenuation)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetAttenuation;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iParam0 = iAttenuation;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Sensitivity also uses iParam0; only the command code tells the engine which setting the
        /// integer belongs to.
        /// </summary>
        public static void SetSensitivity(int iSensitivity)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetSensitivity;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iParam0 = iSensitivity;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Uses command code emFFTSize, not an emSet… name, with the size in iParam0. No
        /// power-of-two or range check is made on this side.
        /// </summary>
        public static void SetFFTSize(int iFFTSize)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emFFTSize;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iParam0 = iFFTSize;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Sends the baseline-filtering switch in iTrueFalse. GetScanBaselineValue reads the
        /// baseline value through a separate exchange.
        /// </summary>
        public static void ApplyBaselineFiltering(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetBaselineFiltering;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Returns the reply value negated, because the engine sends the baseline as a magnitude: a
        /// uiRetValue of 95 yields -95. The starting -130 is replaced whenever DoWork_Synch
        /// returns, because the reply is read unconditionally, even when no valid reply arrived.
        /// </summary>
        public static int GetScanBaselineValue()
        {
            int iRetValue = -130;
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emGetScanBaselineValue;
            myPipeData_t1.uiNParams = 0;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                // The cast to int comes before the multiplication, so the negation is done on the
                // int value.
                iRetValue = -1 * (int)oResponseData_t1.uiRetValue;
            }
            #endregion

            return iRetValue;
        }
        /// <summary>
        /// The number of scans to average goes in iParam0, the same slot used by attenuation,
        /// sensitivity, FFT size, smoothing window and subscan size.
        /// </summary>
        public static void ApplyBucketAveraging(int iNScansToAverage)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetBucketAveraging;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iParam0 = iNScansToAverage;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// The smoothing window size goes in iParam0 and is sent unchecked.
        /// </summary>
        public static void ApplyBucketSmoothing(int iWindowSize)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetBucketSmoothing;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iParam0 = iWindowSize;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// The subscan size goes in iParam0 under emSetSubscanSize and is sent unchecked.
        /// </summary>
        public static void SetSubscanSize(int iSubscanSize)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetSubscanSize;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iParam0 = iSubscanSize;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// First of four scan-scope switches (full spectrum, ROI, monitored frequencies, bands).
        /// Each is its own command with its own iTrueFalse, and the combination is not checked
        /// here.
        /// </summary>
        public static void ApplyScanFullSpectrum(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetScanFullSpectrum;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// ROI scan switch; it is independent of RoiSpectrumIsDisplayed, which uses a different
        /// command code.
        /// </summary>
        public static void ApplyScanRoiSpectrum(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetScanRoiSpectrum;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Monitored-frequencies scan switch, sent in iTrueFalse.
        /// </summary>
        public static void ApplyScanMonitoredFrequencies(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetScanMonitoredFrequencies;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Band scan switch; the bands themselves are set one at a time through SetBandToScan.
        /// </summary>
        public static void ApplyScanBands(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSetScanBands;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// One flag in iTrueFalse under emSendDataWMCopyData.
        /// </summary>
        public static void SendDataWMCopyData(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emSendDataWMCopyData;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// Preamp switch, sent in iTrueFalse like the other one-flag commands.
        /// </summary>
        public static void EnablePreamp(int iTrueFalse)
        {
            MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
            #region PipeData_t1 marshalling and transmission
            PipeData_t1 myPipeData_t1 = new PipeData_t1();
            myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            myPipeData_t1.eEngineCmd = EngineCmds.emEnablePreamp;
            myPipeData_t1.uiNParams = 1;
            myPipeData_t1.iTrueFalse = iTrueFalse;
            oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
            {
                ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
            }
            #endregion
        }
        /// <summary>
        /// True until the first RegisterOpen call begins; it is cleared before that call's
        /// exchange.
        /// </summary>
        private static bool s_bIsFirstTime_RegisterOpen = true;
        /// <summary>
        /// Result of the first RegisterOpen exchange, returned by every later call.
        /// </summary>
        private static int s_iRC_RegisterOpen = 0;

        /// <summary>
        /// Opens the registration once per process and afterwards returns the cached code. Because
        /// the flag is cleared before the exchange, a nonzero first result is never retried. A call
        /// made while the first is still waiting returns the initial 0.
        /// </summary>
        public static int RegisterOpen()
        {
            int iReturnCode = 0;
            if (false == s_bIsFirstTime_RegisterOpen)
            {
                return s_iRC_RegisterOpen;
            }
            else
            {
                s_bIsFirstTime_RegisterOpen = false;
            }

            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emRegisterOpen;
                myPipeData_t1.uiNParams = 0;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    // The uiRetValue is cast to int; QueryDeviceForSerialNumber treats 0 as
                    // success.
                    iReturnCode = (int)oResponseData_t1.uiRetValue;
                    s_iRC_RegisterOpen = iReturnCode;
                }
                #endregion
            }
            return s_iRC_RegisterOpen;
        }
        /// <summary>
        /// Not cached: each call sends the close command and returns uiRetValue as int. It leaves
        /// s_bIsFirstTime_RegisterOpen false, so a later RegisterOpen returns the first cached code
        /// without sending another open.
        /// </summary>
        public static int RegisterClose()
        {
            int iReturnCode = 0;
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emRegisterClose;
                myPipeData_t1.uiNParams = 0;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    iReturnCode = (int)oResponseData_t1.uiRetValue;
                }
                #endregion
            }
            return iReturnCode;
        }
        /// <summary>
        /// Reads the 64-bit ui64RetValue, not uiRetValue, and casts it to long. The initial 0 is
        /// replaced whenever DoWork_Synch returns.
        /// </summary>
        public static long RegisterGetMinFrequency()
        {
            long iReturnCode = 0;
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emRegisterGetMinFrequency;
                myPipeData_t1.uiNParams = 0;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    iReturnCode = (long)oResponseData_t1.ui64RetValue;
                }
                #endregion
            }
            return iReturnCode;
        }
        /// <summary>
        /// Same exchange as RegisterGetMinFrequency, using the maximum-frequency command code.
        /// </summary>
        public static long RegisterGetMaxFrequency()
        {
            long iReturnCode = 0;
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emRegisterGetMaxFrequency;
                myPipeData_t1.uiNParams = 0;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    iReturnCode = (long)oResponseData_t1.ui64RetValue;
                }
                #endregion
            }
            return iReturnCode;
        }
        /// <summary>
        /// Returns false only when RegisterOpen gives a nonzero code; in that case both ref strings
        /// are left unchanged. Otherwise it fills the serial number and product name through one
        /// StringBuilder and returns true. Both getters return 0 in every case, so both strings are
        /// overwritten with whatever text the replies carry.
        /// </summary>
        public static bool QueryDeviceForSerialNumber(ref string strSerialNumber, ref string strProductName)
        {
            if (RegisterOpen() != 0)
            {
                return false;
            }

            {
                // 256 is only the initial capacity; the builder grows if the reply text is longer.
                StringBuilder strBlder = new StringBuilder(256);

                if (RegisterGetSerialNumber(ref strBlder) == 0)
                {
                    strSerialNumber = strBlder.ToString();
                }

                // Needed because the getters insert at position 0 instead of replacing. Without
                // the Clear, the product name would end up in front of the serial number in the
                // same builder.
                strBlder.Clear();
                if (RegisterGetProductName(ref strBlder) == 0)
                {
                    strProductName = strBlder.ToString();
                }
            }

            return true;
        }
        /// <summary>
        /// Inserts the reply's strRetValue at the front of the caller's builder, so any text
        /// already there follows it. iReturnCode is never changed, so the method returns 0 in every
        /// case.
        /// </summary>
        public static int RegisterGetSerialNumber(ref StringBuilder strSerialNumber)
        {
            int iReturnCode = 0;
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emRegisterGetSerialNumber;
                myPipeData_t1.uiNParams = 0;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    strSerialNumber.Insert(0, oResponseData_t1.strRetValue);
                }
                #endregion
            }
            return iReturnCode;
        }
        /// <summary>
        /// Same pattern as RegisterGetSerialNumber, for the product name: it prepends strRetValue
        /// and returns 0.
        /// </summary>
        public static int RegisterGetProductName(ref StringBuilder strProductName)
        {
            int iReturnCode = 0;
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emRegisterGetProductName;
                myPipeData_t1.uiNParams = 0;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    strProductName.Insert(0, oResponseData_t1.strRetValue);
                }
                #endregion
            }
            return iReturnCode;
        }
        /// <summary>
        /// Asks the engine how many buckets span the given range. The bounds go as doubles in the
        /// two spectrum fields (uiNParams = 2), and the count comes back in uiRetValue, cast to
        /// int.
        /// </summary>
        public static int GetNBuckets(double dSpectrumStartFrequency, double dSpectrumEndFrequency)
        {
            int iReturnCode = 0;
            {
                MyPipeClient oMyPipeClient0 = new MyPipeClient(s_strNamedPipe);
                #region PipeData_t1 marshalling and transmission
                PipeData_t1 myPipeData_t1 = new PipeData_t1();
                myPipeData_t1.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
                myPipeData_t1.eEngineCmd = EngineCmds.emGetNBuckets;
                myPipeData_t1.uiNParams = 2;
                myPipeData_t1.dSpectrumStartFrequencyHz = dSpectrumStartFrequency;
                myPipeData_t1.dSpectrumEndFrequencyHz = dSpectrumEndFrequency;
                oMyPipeClient0.DoWork_Synch((object)myPipeData_t1, myPipeData_t1.iSizeOf);
                {
                    ResponseData_t1 oResponseData_t1 = oMyPipeClient0.ServerResponse_t1;
                    iReturnCode = (int)oResponseData_t1.uiRetValue;
                }
                #endregion
            }
            return iReturnCode;
        }
    }
}
