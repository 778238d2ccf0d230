//*******************************************************************************************************
//
// Filename:
// ~~~~~~~~~
// IpcSleuth.cs
//
// Description:
// ~~~~~~~~~~~~
// Managed class and used by external routines to communicate with their Engines.
//
// (Process Communication is accomplished via the creation of a Named Pipe.)
//
//*******************************************************************************************************

using System;
using System.Windows.Forms;


using System.Diagnostics;
using System.ComponentModel;
using System.IO.Pipes;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using System.Security.Permissions;
using System.Security.Principal;
using System.Security.AccessControl;

using CalvaTro;

namespace EvvaVel
{
    //*******************************************************************************************************
    //
    // Description
    // ~~~~~~~~~~~~
    // 
    //  The IpcSleuth class marshals the inter-process communications (which are presently performed using Named Pipes)
    //  between the managed application and SleuthEngine.dll, which is an unmanaged DLL.
    //
    //*******************************************************************************************************

    public class IpcSleuth
    {
        // The following creates a "serialized" copy of the class/structure
        // without requiring the use of serializable attributes/methods, i.e.
        // entails an attributes-free approach.
        public Byte[] StructureToByteArray(Object obj)
        {
            // Marshal.SizeOf measures the unmanaged layout of the structure, not its managed size,
            // so the byte count matches what native code expects to read.
            int len = Marshal.SizeOf(obj);

            Byte[] arr = new Byte[len];

            // The native buffer is needed because Marshal.StructureToPtr writes only to unmanaged
            // memory. The bytes are then copied back into a managed array.
            IntPtr ptr = Marshal.AllocHGlobal(len);

            // The third argument, false, tells StructureToPtr not to destroy any old contents at
            // the pointer before writing. The block is freshly allocated here, so those contents are
            // uninitialised.
            Marshal.StructureToPtr(obj, ptr, false);

            Marshal.Copy(ptr, arr, 0, len);

            // The unmanaged block is released once its bytes have been copied out. The returned
            // array does not depend on it.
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
            // Each call builds a new client on the same pipe name. No connection is kept between
            // commands, so every method here is a self-contained request and reply.
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            // iSizeOf carries the marshalled size of the request structure. The same value is
            // passed to DoWork_Synch as the number of bytes to send, so it must match the
            // structure type actually built.
            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emInitializer;
            // uiNParams tells the engine how many parameter fields in the request are meaningful.
            // This command sends none.
            myStructure.uiNParams = 0;

         
            // DoWork_Synch blocks until the engine replies, so the engine has finished this step
            // before the caller continues.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        
            // The reply is read but not used. The call is made only for its side effect in the
            // engine.
            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// Sends the main form's window handle to the engine as text.
        /// </summary>
        public static void WinMain(IntPtr hwndMainForm)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emWinMain;
            myStructure.uiNParams = 1;
            // The handle is sent as its decimal string from IntPtr.ToString. The engine has to
            // parse it back into a handle of the same width.
            myStructure.strParam0 = hwndMainForm.ToString();
                

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        
        /// <summary>
        /// Passes the splash screen's window handle to the engine in the same text form as WinMain.
        /// </summary>
        public static void SetCurrentSplashScreen(IntPtr hwndSplashScreen)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emSetCurrentSplashScreen;
            myStructure.uiNParams = 1;
            myStructure.strParam0 = hwndSplashScreen.ToString();
                

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// Asks the engine to start its acquisition thread. No scan range is sent with this
        /// command.
        /// </summary>
        public static void StartDaqThread()
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emStartDaqThread;
            myStructure.uiNParams = 0;


            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }
        
        /// <summary>
        /// iTrueFalse is passed through unchanged as an int flag. The engine decides what nonzero
        /// means.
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
        /// Sets the number of points per scan. The value travels in iParam0 as a plain int, with no
        /// range check on this side.
        /// </summary>
        public static void SetPointsPerScan(int iPointsPerScan)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emSetPointsPerScan;
            myStructure.uiNParams = 1;
            myStructure.iParam0 = iPointsPerScan;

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

	/// <summary>
	/// Returns the engine's verdict on the supplied address string. The unsigned reply is cast to
	/// int, so values above int.MaxValue come back negative.
	/// </summary>
	public static int VerifyPhysicalMacAddress(string strMACAddress)
	{
		int iRetValue = 0;

		MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

		PipeData_t2 myStructure = new PipeData_t2();

		myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

		myStructure.eEngineCmd = EngineCmds.emVerifyPhysicalMacAddress;
		myStructure.uiNParams = 1;
		// A null argument throws here, before any request is sent.
		myStructure.strParam0 = strMACAddress.ToString();
			

		// In this case, ***wait*** for the engine to finish processing our request, then
		// extract the return value.
		pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

		// Extract the return data from the function 
		// just called within the engine
		iRetValue = (int)pc.ServerResponse_t1.uiRetValue;				

		return iRetValue;
	}


        /// <summary>
        /// Passes the service name to the engine as the single string parameter.
        /// </summary>
        public static void SetActiveServiceName(string strServiceName)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emSetActiveServiceName;
            myStructure.uiNParams = 1;
            myStructure.strParam0 = strServiceName.ToString();
                

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// Passes the cipher text to the engine as text, unchanged.
        /// </summary>
        public static void SetComputedEncryptedCipher(string strComputedEncryptedCipher)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 myStructure = new PipeData_t2();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));

            myStructure.eEngineCmd = EngineCmds.emSetComputedEncryptedCipher;
            myStructure.uiNParams = 1;
            myStructure.strParam0 = strComputedEncryptedCipher.ToString();
                

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            ResponseData_t1 sr = pc.ServerResponse_t1;

        }

        /// <summary>
        /// The code is forwarded as text. A null argument throws before the pipe is used.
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
       

        /// <summary>
        /// Turns acquisition on or off in the engine according to the flag.
        /// </summary>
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
        /// The engine's return value is passed straight back. Callers such as
        /// QueryDeviceForSerialNumber treat zero as success.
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
        /// <summary>
        /// Sends the close request and returns the engine's status unchanged.
        /// </summary>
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
        /// Switches the engine's verbose mode using the int flag.
        /// </summary>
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
		/// The calibration start is given in whole MHz as an int, unlike the Hz values used in
		/// other commands.
		/// </summary>
		public static void SetCalibStartFreqMHz(int iCalibStartFreqMHz)
		{
			MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

			PipeData_t1 myStructure = new PipeData_t1();

			myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

			myStructure.eEngineCmd = EngineCmds.emSetCalibStartFreqMHz;
			myStructure.uiNParams = 1;
			myStructure.iParam0 = iCalibStartFreqMHz;

			pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

			ResponseData_t1 sr = pc.ServerResponse_t1;
		}


        /// <summary>
        /// The calibration end is also in whole MHz. This side does not check it against the start
        /// value.
        /// </summary>
        public static void SetCalibEndFreqMHz(int iCalibEndFreqMHz)
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emSetCalibEndFreqMHz;
            myStructure.uiNParams = 1;
            myStructure.iParam0 = iCalibEndFreqMHz;

            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;
        }

        /// <summary>
        /// Notifies the engine of the reset button. No parameters are sent.
        /// </summary>
        public static void ResetButtonWasPressed()
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emResetButtonWasPressed;
            myStructure.uiNParams = 0;


            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;
        }

        /// <summary>
        /// Asks the engine to reset its best channel. No parameters are sent.
        /// </summary>
        public static void ResetBestChannel()
        {
            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emResetBestChannel;
            myStructure.uiNParams = 0;


            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);

            ResponseData_t1 sr = pc.ServerResponse_t1;
        }

        /// <summary>
        /// Reads the maximum number of plotted points from the engine's unsigned return field.
        /// </summary>
        public static int GetMaxPlottedPoints()
        {
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emGetMaxPlottedPoints;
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
        /// Returns the engine's running state as an int. Zero is expected to mean not running.
        /// </summary>
        public static int IsDaqNowRunning()
        {
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emIsDaqNowRunning;
            myStructure.uiNParams = 0;


           // In this case, ***wait*** for the engine to finish processing our request, then
            // extract the return value.
            pc.DoWork_Synch(myStructure, myStructure.iSizeOf);        

            // Extract the return data from the function 
            // just called within the engine
            iRetValue = (int)pc.ServerResponse_t1.uiRetValue;				

            return iRetValue;
        }


        // Diagnostic function used to prove multiple simultaneous threads can be up and running
        // to test multipurpose WifiCards with two assigned, active threads in addition to the
        // Gui.
        public static int WifiCard_ThreadStub_LoopCounter()
        {
            // Returns the engine's loop counter. Calling it repeatedly shows whether the counting
            // thread is still advancing.
            int iRetValue = 0;

            MyPipeClient pc = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 myStructure = new PipeData_t1();

            myStructure.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));

            myStructure.eEngineCmd = EngineCmds.emWifiCard_ThreadStub_LoopCounter;
            myStructure.uiNParams = 0;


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
 
        static string s_strNamedPipe  = "SleuthEnginePipe";

    }
}
