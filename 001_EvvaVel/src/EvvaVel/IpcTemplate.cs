//*******************************************************************************************************
//
// Filename: IpcTemplate.cs
//
// Description:
// ~~~~~~~~~~~~
//
//      Interprocess IPC communications between the managed application and the
//      Template.dll unmanaged DLL, which hosts the engine. This
//      communication is effected principally by the creation of a pipe server thread by Template.dll.
//
//*******************************************************************************************************

using System;
using System.Windows.Forms;


using System.ComponentModel;
using System.IO.Pipes;
using System.Text;
using System.Runtime.InteropServices;

using CalvaTro;


namespace EvvaVel
{
    //*******************************************************************************************************
    //
    // Description
    // ~~~~~~~~~~~~
    // 
    //  The IpcTemplate class marshals the inter-process communications (which are presently performed using Named Pipes)
    //  between the managed application and Template.dll, which is an unmanaged DLL.
    //
    //*******************************************************************************************************

    public class IpcTemplate
    {
        // The following creates a "serialized" copy of the class/structure
        // without requiring the use of serializable attributes/methods, i.e.
        // entails an attributes-free approach.
        public Byte[] StructureToByteArray(Object obj)
        {
            // Marshal.SizeOf gives the unmanaged size, which is the byte count native code will
            // read.
            int len = Marshal.SizeOf(obj);

            Byte[] arr = new Byte[len];

            // StructureToPtr writes only to unmanaged memory, so a temporary native block is
            // needed before copying back into the managed array.
            IntPtr ptr = Marshal.AllocHGlobal(len);

            Marshal.StructureToPtr(obj, ptr, false);

            Marshal.Copy(ptr, arr, 0, len);

            // The native block is freed after the copy. The array is independent of it.
            Marshal.FreeHGlobal(ptr);

            return arr;
        }

        //===========================================================================
        // Used by the main form of our application to tell the engine some
        // initialization steps need to be performed:
        //
        //===========================================================================
        public static void Initializer()
        {
            // A new pipe client is made per call on the fixed pipe name. No connection state is
            // kept between commands.
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            // iSizeOf doubles as the byte count given to DoWork_Synch, so it must be taken from
            // the type actually sent.
            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emInitializer;
            myStructure.uiNParams = 0;

         
            // This call blocks until the engine replies.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        
            ResponseData_t1 sr = pc.ServerResponse_t1;

        }


        /// <summary>
        /// The window handle is sent as a decimal string, and the engine parses it back.
        /// </summary>
        public static void WinMain(IntPtr hwndMainForm)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emWinMain;
            myStructure.uiNParams = 1;
            myStructure.strParam0 = hwndMainForm.ToString();
                

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        
        /// <summary>
        /// Sends the terminate command with the caller's flag unchanged.
        /// </summary>
        public static void TerminateEngine(int iTrueFalse)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emTerminateEngine;
            myStructure.uiNParams = 1;
            myStructure.iTrueFalse = iTrueFalse;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// Sets one favourite slot. The frequency is a 64-bit Hz value and the index selects the
        /// slot. Both go in dedicated fields, and uiNParams is 2.
        /// </summary>
        public static void SetFavoriteFrequency(long i64FavoriteFreq, int iFavoriteFrequencyIndex)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emSetFavoriteFrequency;
            myStructure.uiNParams = 2;
            // The long is stored without conversion, so frequencies above the int range, such as 5
            // 800 000 000 Hz, are kept intact.
            myStructure.iFavoriteFrequencyHz = i64FavoriteFreq;
            myStructure.iFavoriteFrequencyIndex = iFavoriteFrequencyIndex;

       
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;


        }

        /// <summary>
        /// Pushes every favourite to the engine before starting acquisition, so that the engine
        /// uses the current list.
        /// </summary>
        public static void StartDaqThread(Int64 i64StartFreq, Int64 i64EndFreq, Int64 i64RoiStartFreq, Int64 i64RoiEndFreq,
													Int64 [] aiFavoriteFrequencies,  int iMAX_FAVORITE_FREQUENCIES)
        {
            // Don't just update the Favorite Freqs when it button is pressed in the lower left of the main form.
            // Be sure all favorites (even those that may have been updated via other forms are also now connect
            // within the engine. 

            for (int i = 0; i < iMAX_FAVORITE_FREQUENCIES; i++)
                SetFavoriteFrequency(aiFavoriteFrequencies[i], i);


            // The four range limits are sent as decimal strings in strParam0 to strParam3, in this
            // order: start, end, ROI start, ROI end.
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emStartDaqThread;
            myStructure.uiNParams = 4;
			// Int64.ToString formats with the current culture. For plain integers this gives
			// digits with an optional leading minus sign.
			myStructure.strParam0 = i64StartFreq.ToString();
			myStructure.strParam1 = i64EndFreq.ToString();
			myStructure.strParam2 = i64RoiStartFreq.ToString();
			myStructure.strParam3 = i64RoiEndFreq.ToString();
	


            // The favourite updates above have each completed synchronously before this start
            // command is sent.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }


        /// <summary>
        /// Sends slots 0 to iMAX_FAVORITE_FREQUENCIES minus 1 one at a time, using one pipe round
        /// trip each. The array must hold at least that many entries, or the loop throws
        /// IndexOutOfRangeException partway through, after earlier slots are already sent.
        /// </summary>
        public static void SetFavoriteFrequencies(Int64[] aiFavoriteFrequencies, int iMAX_FAVORITE_FREQUENCIES)
        {
            for (int i = 0; i < iMAX_FAVORITE_FREQUENCIES; i++)
                SetFavoriteFrequency(aiFavoriteFrequencies[i], i);
        }

        /// <summary>
        /// Forwards the registration code as text. A null argument throws before sending.
        /// </summary>
        public static void SetUserRegistrationCode(string strUserRegistrationCode)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emSetUserRegistrationCode;
            myStructure.uiNParams = 1;
            myStructure.strParam0 = strUserRegistrationCode.ToString();
                

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

		// ----------------------------------------------------------
		// "Upper Layer" - used to group together related "lower layer:
		// Ipc-to-Engine" API function calls together in one place.
		//
		// ResetThisSession()
		//
		// 1) This "upper layer" method is used to reset the
		//    application's session.
		//
		// 2) For the moment the number of parameters are copied from a "wifi oriented"
		//    structure.
		// ----------------------------------------------------------
		public static void ResetThisSession(DaqSessionParameters oDaqSessionParameters)
		{
			// Copy all favorite frequencies to the engine
			SetFavoriteFrequencies(oDaqSessionParameters.FavoriteFrequencies, oDaqSessionParameters.MaxFavoriteFrequencies);

			// Re-establish peak hold traces 
			DataGlobals.ResetPeakHoldSignalStrengths();

			// Both the full and the ROI peak-hold stores are cleared locally before the engine is
			// given the new range. Stale peaks from the old range are then never shown against it.
			DataGlobals.ResetRoiPeakHoldSignalStrengths();
            
			// Establish new sweep range / reset peak hold signal strengths
			MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

			// The new range uses the same four-string layout as StartDaqThread: start, end, ROI
			// start, ROI end.
			PipeData_t2 myStructure = new PipeData_t2();

			myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

			myStructure.eEngineCmd = EngineCmds.emResetThisSession;
			myStructure.uiNParams = 4;
			myStructure.strParam0 = oDaqSessionParameters.StartFrequency.ToString();
			myStructure.strParam1 = oDaqSessionParameters.EndFrequency.ToString();
			myStructure.strParam2 = oDaqSessionParameters.RoiStartFrequency.ToString();
			myStructure.strParam3 = oDaqSessionParameters.RoiEndFrequency.ToString();
			
			
			// The engine resets only after favourites and local peak holds are done, because each
			// prior step blocked until it completed.
			pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

			ResponseData_t1 sr = pc.ServerResponse_t1;
		}
        
        /// <summary>
        /// Switches recording mode with the int flag.
        /// </summary>
        public static void EnableRecordingMode(int iTrueFalse)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emEnableRecordingMode;
            myStructure.uiNParams = 1;
            myStructure.iTrueFalse = iTrueFalse;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }


        public static void EnableDemoMode(int iTrueFalse)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emEnableDemoMode;
            myStructure.uiNParams = 1;
            myStructure.iTrueFalse = iTrueFalse;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        public static void EnableVerboseMode(int iTrueFalse)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emEnableVerboseMode;
            myStructure.uiNParams = 1;
            myStructure.iTrueFalse = iTrueFalse;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// Tells the engine whether the ROI spectrum is currently visible.
        /// </summary>
        public static void RoiSpectrumIsDisplayed(int iTrueFalse)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRoiSpectrumIsDisplayed;
            myStructure.uiNParams = 1;
            myStructure.iTrueFalse = iTrueFalse;


            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// The engine's unsigned return field is cast to int.
        /// </summary>
        public static int GetPointsPerScan()
        {
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emGetPointsPerScan;
            myStructure.uiNParams = 0;
			

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            iRetValue = (int)pc.ServerResponse_t1.uiRetValue;				

            return iRetValue;
        }

        public static void ActivateDaq(int iTrueFalse)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emActivateDaq;
            myStructure.uiNParams = 1;
            myStructure.iTrueFalse = iTrueFalse;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }


        /// <summary>
        /// The correction is sent as a raw int in iParam0. Its unit is set by the engine.
        /// </summary>
        public static void SetPerceivedFreqCorrection(int iPerceivedFreqCorrection)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emSetPerceivedFreqCorrection;
            myStructure.uiNParams = 1;
            myStructure.iParam0 = iPerceivedFreqCorrection;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }
       

        /// <summary>
        /// Sends the attenuation as a raw int in iParam0.
        /// </summary>
        public static void SetAttenuation(int iAttenuation)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emSetAttenuation;
            myStructure.uiNParams = 1;
            myStructure.iParam0 = iAttenuation;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }
       


        /// <summary>
        /// Sends the FFT size in iParam0. This side does not check that it is a power of two.
        /// </summary>
        public static void SetFFTSize(int iFFTSize)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emFFTSize;
            myStructure.uiNParams = 1;
            myStructure.iParam0 = iFFTSize;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;
        }



        /// <summary>
        /// The engine's status is returned unchanged. Zero is treated as success by
        /// QueryDeviceForSerialNumber.
        /// </summary>
        public static int RegisterOpen()
        {
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRegisterOpen;
            myStructure.uiNParams = 0;
 

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            iRetValue = (int)pc.ServerResponse_t1.uiRetValue;				

            return iRetValue;
        }

        public static int RegisterClose()
        {
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRegisterClose;
            myStructure.uiNParams = 0;


            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            iRetValue = (int)pc.ServerResponse_t1.uiRetValue;				

            return iRetValue;
        }

            
         /// <summary>
         /// The 64-bit return field is used so that frequencies beyond the 32-bit range survive the
         /// reply.
         /// </summary>
         public static Int64 RegisterGetMinFrequency()
        {
            Int64 i64RetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRegisterGetMinFrequency;
            myStructure.uiNParams = 0;
 
            

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            i64RetValue = (Int64)pc.ServerResponse_t1.ui64RetValue;				
 

            return i64RetValue;
        }

        /// <summary>
        /// Reads the upper limit through the same 64-bit field as the minimum.
        /// </summary>
        public static Int64 RegisterGetMaxFrequency()
        {
            Int64 i64RetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRegisterGetMaxFrequency;
            myStructure.uiNParams = 0;
 

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            i64RetValue = (Int64)pc.ServerResponse_t1.ui64RetValue;				

            return i64RetValue;
        }




        // Opens the engine and queries the device for its serial number and product name.

        public static bool QueryDeviceForSerialNumber(ref string strSerialNumber, ref string strProductName)
        {
            // A nonzero open status returns false at once, and neither output string is touched.
            if (IpcWREngine.RegisterOpen() != 0)
                return false;


            // The initial capacity of 256 is only a starting size. StringBuilder grows as text is
            // inserted.
            System.Text.StringBuilder tmp = new System.Text.StringBuilder(256);

            // Each output string is assigned only when its query returns zero. Otherwise the
            // caller's value is left as it was.
            if (IpcWREngine.RegisterGetSerialNumber(ref tmp) == 0)
                strSerialNumber = tmp.ToString();

            if (IpcWREngine.RegisterGetProductName(ref tmp) == 0)
                strProductName = tmp.ToString();


            // Returns true whenever the open succeeded, even if neither string was filled in.
            return true;
        }



        /// <summary>
        /// Always returns 0. The engine's text is inserted at the front of the caller's builder,
        /// ahead of whatever it already holds.
        /// </summary>
        public static int RegisterGetSerialNumber(ref StringBuilder strSerialNumber)
        {
            int iRetValue = 0;
            

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRegisterGetSerialNumber;
            myStructure.uiNParams = 0;
 

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            ResponseData_t1 sr = pc.ServerResponse_t1;

            // Insert at position 0 keeps any existing content after the new text rather than
            // replacing it.
            strSerialNumber.Insert(0, sr.strRetValue);

            return iRetValue;
        }


        /// <summary>
        /// Works like RegisterGetSerialNumber: it always returns 0 and inserts the product name at
        /// the front of the builder.
        /// </summary>
        public static int RegisterGetProductName(ref StringBuilder strProductName)
        {
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emRegisterGetProductName ;
            myStructure.uiNParams = 0;
 

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            ResponseData_t1 sr = pc.ServerResponse_t1;

            strProductName.Insert(0, sr.strRetValue);

            return iRetValue;
        }

        /// <summary>
        /// Asks the engine how many buckets cover the given span. Both limits are sent as doubles
        /// in Hz, and the count comes back through the unsigned return field cast to int.
        /// </summary>
        public static int GetNBuckets(double dSpectrumStartFrequency, double dSpectrumEndFrequency)
        {
            int iRetValue = 0;
            

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emGetNBuckets;
            myStructure.uiNParams = 2;
            myStructure.dSpectrumStartFrequencyHz = dSpectrumStartFrequency;
            myStructure.dSpectrumEndFrequencyHz = dSpectrumEndFrequency;

            // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            iRetValue = (int)pc.ServerResponse_t1.uiRetValue;				

            return iRetValue;
        }




        // *****************************************************
        // Module Level Variables / Routines
        // *****************************************************

        // Pipenames:
        static string s_strNamedPipe = "TemplateEnginePipe";

    }
}
