using EvvaVel;
using NorteRen;
using NLog;
using PostSharp.Aspects;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace EvvaVel
{
    /// <summary>
    /// Static wrappers, one per engine command. Each call builds a new MyPipeClient on the shared
    /// pipe name, fills one request struct, sends it with DoWork_Synch, then reads
    /// ServerResponse_t1 from that same client. Two request layouts are used: PipeData_t1 carries
    /// integer fields (iParam0, iTrueFalse) and PipeData_t2 carries string fields (strParam0,
    /// strParam1). Every method follows that request layout and field convention.
    /// </summary>
    public class IpcEagle
    {
        /// <summary>
        /// Returns the marshalled (unmanaged) layout of obj as bytes, so the byte count always
        /// equals Marshal.SizeOf for that object. obj must be a type with a marshalable layout;
        /// Marshal.SizeOf throws for types it cannot marshal.
        /// </summary>
        public byte[] StructureToByteArray(object obj)
        {
            // This size sets both the unmanaged buffer and the managed array, so the copy below
            // can never run past either one.
            int len = Marshal.SizeOf(obj);

            byte[] arr = new byte[len];

            IntPtr ptr = Marshal.AllocHGlobal(len);

            // The struct has to be laid out in the unmanaged buffer before Marshal.Copy can read
            // its bytes.
            Marshal.StructureToPtr(obj, ptr, false);

            // The bytes are copied out before the buffer is freed, because arr is the only copy
            // that outlives this method.
            Marshal.Copy(ptr, arr, 0, len);

            Marshal.FreeHGlobal(ptr);

            return arr;
        }//StructureToByteArray


        /// <summary>
        /// Every wrapper below connects to this one name. Changing it moves every command to a
        /// different pipe, so the engine must listen under the same name.
        /// </summary>
        static string s_strNamedPipe = "EagleEnginePipe";


        // This function call can be used to define a template for all subsequent IPC calls


        public static int Template_1_XXXXXX()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            // The request carries its own byte size, taken from the struct type. The same number
            // is passed to DoWork_Synch as the length to send, so both stay in step when fields
            // are added to PipeData_t1.
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_1_XXXXXX;
            // uiNParams tells the engine how many parameter fields to read. Zero means no
            // parameter field is meaningful.
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            // uiRetValue is cast to Int32 in an unchecked context, so an unsigned value above
            // Int32.MaxValue comes back negative.
            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Template_1_XXXXXX


        // This function call can be used to define a template for all subsequent IPC calls 


        public static int Template_2_XXXXXX( int iParamXXXXXX )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_2_XXXXXX;
            kPipeDataXX.uiNParams = 1;
            // For PipeData_t1 commands, integer parameters go in iParam0 and uiNParams is 1.
            kPipeDataXX.iParam0   = iParamXXXXXX;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Template_2_XXXXXX


        // This function call can be used to define a template for all subsequent IPC calls 


        public static int Template_3_XXXXXX( string strParamXXXXXX )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            // Size is taken from PipeData_t2, not PipeData_t1. The length sent must match the
            // struct actually passed.
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_3_XXXXXX;
            kPipeDataXX.uiNParams = 1;
            // Calling ToString on a null argument throws NullReferenceException before anything is
            // sent, so a non-null string is a precondition.
            kPipeDataXX.strParam0 = strParamXXXXXX.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Template_3_XXXXXX


        // This function call can be used to define a template for all subsequent IPC calls 


        public static int Template_4_XXXXXX( int iWhichString, string strParamXXXXXX )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_4_XXXXXX;
            kPipeDataXX.uiNParams = 2;

            // Example: an index of 3 is sent as the text "3".
            kPipeDataXX.strParam0 = iWhichString.ToString();
            kPipeDataXX.strParam1 = strParamXXXXXX.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Template_4_XXXXXX


        // This function call can be used to define a template for all subsequent IPC calls 


        public static int Template_5_XXXXXX( ref StringBuilder strGetXXXXXX )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_5_XXXXXX;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

            // Insert at position 0 puts the engine's text in front of whatever the builder already
            // holds. An empty builder therefore ends up with exactly the returned text, and a
            // non-empty one keeps its old contents after it.
            strGetXXXXXX.Insert(0, kResponseDataXX.strRetValue);

            iRetCode = (Int32)kResponseDataXX.uiRetValue;

            return iRetCode;
        }//Template_5_XXXXXX


        // This function call can be used to define a template for all subsequent IPC calls 


        public static int Template_6_XXXXXX( int iWhichString, ref StringBuilder strGetXXXXXX )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_6_XXXXXX;
            kPipeDataXX.uiNParams = 1;

            kPipeDataXX.iParam0 = iWhichString;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;
            strGetXXXXXX.Insert(0, kResponseDataXX.strRetValue);

            iRetCode = (Int32)kResponseDataXX.uiRetValue;

            return iRetCode;
        }//Template_6_XXXXXX


        // This function call can be used to define a template for all subsequent IPC calls 

        public static int Template_7_XXXXXX( int iInParam1, int iInParam2, int iInParam3 )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emTemplate_7_XXXXXX;
            kPipeDataXX.uiNParams = 3;

            kPipeDataXX.iParam0   = iInParam1;
            kPipeDataXX.iParam1   = iInParam2;
            kPipeDataXX.iParam2   = iInParam3;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Template_7_XXXXXX


        //Initializer-------------------------------------------------------------------------------


        public static void Initializer()
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf   = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emInitializer;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//Initializer


        //WinMain-------------------------------------------------------------------------------


        public static void WinMain( IntPtr hwndMainForm)
        {
            MyPipeClient kPipeClient = new MyPipeClient( s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emWinMain;
            kPipeDataXX.uiNParams = 1;

            // IntPtr.ToString gives the handle's numeric value in decimal, so the engine receives
            // a number such as "132456" rather than a pointer.
            kPipeDataXX.strParam0 = hwndMainForm.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//WinMain


        //SetCurrentSplashScreen-------------------------------------------------------------------------------


        public static void SetCurrentSplashScreen( IntPtr hwndSplashScreen )
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetCurrentSplashScreen;
            kPipeDataXX.uiNParams = 1;

            // The handle travels as decimal text in strParam0, the same way as in WinMain.
            kPipeDataXX.strParam0 = hwndSplashScreen.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//SetCurrentSplashScreen


        //RegisterHwndForEngineMessages-------------------------------------------------------------------------------


        public static void RegisterHwndForEngineMessages( IntPtr hwndWmCopyData )
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRegisterHwndForEngineMessages;
            kPipeDataXX.uiNParams = 1;

            kPipeDataXX.strParam0 = hwndWmCopyData.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//RegisterHwndForEngineMessages


        //StartDaqThread-------------------------------------------------------------------------------


        public static void StartDaqThread()
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emStartDaqThread;
            kPipeDataXX.uiNParams = 0;


            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//StartDaqThread


        //TerminateEngine-------------------------------------------------------------------------------


        public static void TerminateEngine( int iTrueFalse)
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emTerminateEngine;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iTrueFalse = iTrueFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//TerminateEngine


        //EnableDebugLogFile-------------------------------------------------------------------------------


        public static void EnableDebugLogFile( int iTrueFalse, string strBaseLogFilename )
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emEnableDebugLogFile;
            kPipeDataXX.uiNParams = 2;

            kPipeDataXX.strParam0 = iTrueFalse.ToString();
            // Unlike the other string setters, this assigns the file name directly without
            // ToString, so a null name is passed on instead of throwing here.
            kPipeDataXX.strParam1 = strBaseLogFilename;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//EnableDebugLogFile


        //EnableDemoMode-------------------------------------------------------------------------------


        public static void EnableDemoMode( int iTrueFalse)
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emEnableDemoMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iTrueFalse = iTrueFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);


            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//EnableDemoMode


        //VerifyPhysicalMacAddress-------------------------------------------------------------------------------


        public static Int32 VerifyPhysicalMacAddress( string strMACAddress )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emVerifyPhysicalMacAddress;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strMACAddress.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//VerifyPhysicalMacAddress


        //SetActiveServiceName-------------------------------------------------------------------------------


        public static void SetActiveServiceName( string strServiceName )
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetActiveServiceName;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strServiceName.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//SetActiveServiceName


        //SetComputedEncryptedCipher------------------------------------------------------------------------------


        public static void SetComputedEncryptedCipher( string strComputedEncryptedCipher )
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetComputedEncryptedCipher;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strComputedEncryptedCipher.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//SetComputedEncryptedCipher


        //SetUserRegistrationCode-------------------------------------------------------------------------------


        public static void SetUserRegistrationCode( string strUserRegistrationCode )
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetUserRegistrationCode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strUserRegistrationCode.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//SetUserRegistrationCode


        //ActivateDaq-------------------------------------------------------------------------------


        public static void ActivateDaq( int iTrueFalse)
        {
            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emActivateDaq;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iTrueFalse = iTrueFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);


            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;

        }//ActivateDaq


        //RegisterOpen-------------------------------------------------------------------------------


        public static Int32 RegisterOpen()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRegisterOpen;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RegisterOpen


        //RegisterClose-------------------------------------------------------------------------------


        public static Int32 RegisterClose()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRegisterClose;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RegisterClose


        //RegisterGetSerialNumber-------------------------------------------------------------------------------


        public static Int32 RegisterGetSerialNumber(ref StringBuilder strSerialNumber)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRegisterGetSerialNumber;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;
            strSerialNumber.Insert(0, kResponseDataXX.strRetValue);

            return iRetCode;
        }//RegisterGetSerialNumber


        //RegisterGetProductName-------------------------------------------------------------------------------


        public static Int32 RegisterGetProductName(ref StringBuilder strProductName)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRegisterGetProductName;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;
            strProductName.Insert(0, kResponseDataXX.strRetValue);

            return iRetCode;
        }//RegisterGetProductName


        //InitA_WirelessZeroConfiguration-------------------------------------------------------------------------------


        public static Int32 InitA_WirelessZeroConfiguration()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emInitA_WirelessZeroConfiguration;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//InitA_WirelessZeroConfiguration


        //Restore_WirelessZeroConfiguration-------------------------------------------------------------------------------


        public static Int32 Restore_WirelessZeroConfiguration()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRestore_WirelessZeroConfiguration;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Restore_WirelessZeroConfiguration


        //Cleanup80211-------------------------------------------------------------------------------


        public static Int32 Cleanup80211()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emCleanup80211;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Cleanup80211


        //InitC_WaitForTransmitToBeginWorking_V2-------------------------------------------------------------------------------


        public static Int32 InitC_WaitForTransmitToBeginWorking_V2()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emInitC_WaitForTransmitToBeginWorking_V2;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//InitC_WaitForTransmitToBeginWorking_V2


        //RunIMMITestMode-------------------------------------------------------------------------------


        public static Int32 RunIMMITestMode()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunIMMITestMode;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunIMMITestMode


        //RunPacCapTestMode-------------------------------------------------------------------------------


        public static Int32 RunPacCapTestMode()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunPacCapTestMode;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunPacCapTestMode


        //InitNonIMMI-------------------------------------------------------------------------------


        public static Int32 InitNonIMMI()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emInitNonIMMI;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//InitNonIMMI


        //RunWifiGaugeMode-------------------------------------------------------------------------------


        public static Int32 RunWifiGaugeMode()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunWifiGaugeMode;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunWifiGaugeMode


        //RunMinimalInitMode-------------------------------------------------------------------------------


        public static Int32 RunMinimalInitMode()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunMinimalInitMode;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunMinimalInitMode


        //GetProgressPercent-------------------------------------------------------------------------------


        public static Int32 GetProgressPercent()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetProgressPercent;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetProgressPercent


        //GetTransmissionRate-------------------------------------------------------------------------------


        public static Int32 GetTransmissionRate()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetTransmissionRate;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetTransmissionRate


        //GetTraverseChannel-------------------------------------------------------------------------------


        public static Int32 GetTraverseChannel()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetTraverseChannel;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetTraverseChannel


        //GetAppState-------------------------------------------------------------------------------


        public static Int32 GetAppState()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetAppState;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetAppState



        //SetAppState-------------------------------------------------------------------------------


        public static Int32 SetAppState(EagleEngineAppState eAppState)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetAppState;
            kPipeDataXX.uiNParams = 1;
            // Example: a member named X is sent as the string "X".
            kPipeDataXX.strParam0 = eAppState.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetAppState


        //GetSplashProgressBarPosition-------------------------------------------------------------------------------


        public static Int32 GetSplashProgressBarPosition()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetSplashProgressBarPosition;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetSplashProgressBarPosition


        //GetMaxBytesPerSec_24x-------------------------------------------------------------------------------


        public static Int32 GetMaxBytesPerSec_24x()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetMaxBytesPerSec_24x;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetMaxBytesPerSec_24x


        //GetMaxBytesPerSec_5x-------------------------------------------------------------------------------


        public static Int32 GetMaxBytesPerSec_5x()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetMaxBytesPerSec_5x;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetMaxBytesPerSec_5x


        //GetTransmitCounter-------------------------------------------------------------------------------


        public static Int32 GetTransmitCounter()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetTransmitCounter;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetTransmitCounter


        //CompareHashes-------------------------------------------------------------------------------


        public static Int32 CompareHashes()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emCompareHashes;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//CompareHashes


        //IsNewAdapterPingDataReady-------------------------------------------------------------------------------


        public static Int32 IsNewAdapterPingDataReady()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emIsNewAdapterPingDataReady;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//IsNewAdapterPingDataReady


        //IsNewChannelBlastDataReady-------------------------------------------------------------------------------


        public static Int32 IsNewChannelBlastDataReady()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emIsNewChannelBlastDataReady;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//IsNewChannelBlastDataReady


        //GetAdapterPingData-------------------------------------------------------------------------------


        public static Int32 GetAdapterPingData()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetAdapterPingData;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetAdapterPingData


        //GetAdapterConnectionDropData-------------------------------------------------------------------------------


        public static Int32 GetAdapterConnectionDropData()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetAdapterConnectionDropData;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetAdapterConnectionDropData


        //GetAdapterConnectionStatusData-------------------------------------------------------------------------------


        public static Int32 GetAdapterConnectionStatusData()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetAdapterConnectionStatusData;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetAdapterConnectionStatusData


        //GetAdapterConnectionChannelIdData-------------------------------------------------------------------------------


        public static Int32 GetAdapterConnectionChannelIdData()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetAdapterConnectionChannelIdData;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetAdapterConnectionChannelIdData


        //GetAdapterConnectionRssiData-------------------------------------------------------------------------------


        public static Int32 GetAdapterConnectionRssiData()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetAdapterConnectionRssiData;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetAdapterConnectionRssiData


        //GetChannelBlastData-------------------------------------------------------------------------------


        public static Int32 GetChannelBlastData()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetChannelBlastData;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetChannelBlastData


        //GetPingAdapterCount-------------------------------------------------------------------------------


        public static Int32 GetPingAdapterCount()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetPingAdapterCount;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetPingAdapterCount


        //GetBlastChannelCount-------------------------------------------------------------------------------


        public static Int32 GetBlastChannelCount()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetBlastChannelCount;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetBlastChannelCount


        //Supports80211A-------------------------------------------------------------------------------


        public static Int32 Supports80211A()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSupports80211A;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Supports80211A


        //GetLastAirHornMode-------------------------------------------------------------------------------


        public static Int32 GetLastAirHornMode()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetLastAirHornMode;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetLastAirHornMode


        //GetTraverseMode_WhichSpeed-------------------------------------------------------------------------------


        public static Int32 GetTraverseMode_WhichSpeed()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetTraverseMode_WhichSpeed;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetTraverseMode_WhichSpeed


        //GetPulseMode_Duration-------------------------------------------------------------------------------


        public static Int32 GetPulseMode_Duration()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetPulseMode_Duration;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetPulseMode_Duration


        //GetPulseMode_Interval-------------------------------------------------------------------------------


        public static Int32 GetPulseMode_Interval()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetPulseMode_Interval;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetPulseMode_Interval


        //GetCountLocalIPAddress_80211-------------------------------------------------------------------------------


        public static Int32 GetCountLocalIPAddress_80211()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetCountLocalIPAddress_80211;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetCountLocalIPAddress_80211


        //GetCountGatewayIPAddress_80211-------------------------------------------------------------------------------


        public static Int32 GetCountGatewayIPAddress_80211()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetCountGatewayIPAddress_80211;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetCountGatewayIPAddress_80211


        //GetWhichChannel_80211-------------------------------------------------------------------------------


        public static Int32 GetWhichChannel_80211()
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetWhichChannel_80211;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//GetWhichChannel_80211


        //SetBlastChannelCount-------------------------------------------------------------------------------


        public static Int32 SetBlastChannelCount(int iBlastChannelCount)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetBlastChannelCount;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iBlastChannelCount;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetBlastChannelCount


        //SetNewAdapterPingDataReady-------------------------------------------------------------------------------


        public static Int32 SetNewAdapterPingDataReady(int iTrueOrFalse)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetNewAdapterPingDataReady;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iTrueOrFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetNewAdapterPingDataReady


        //SetNewChannelBlastDataReady-------------------------------------------------------------------------------


        public static Int32 SetNewChannelBlastDataReady(int iTrueOrFalse)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetNewChannelBlastDataReady;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iTrueOrFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetNewChannelBlastDataReady


        //SetPacketSizePerIteration-------------------------------------------------------------------------------


        public static Int32 SetPacketSizePerIteration(int iPacketSizePerIteration)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetPacketSizePerIteration;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iPacketSizePerIteration;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetPacketSizePerIteration


        //SetLoopsPerIteration-------------------------------------------------------------------------------


        public static Int32 SetLoopsPerIteration(int iLoopsPerIteration)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetLoopsPerIteration;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iLoopsPerIteration;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetLoopsPerIteration


        //SetMaxPingDelayMsec-------------------------------------------------------------------------------


        public static Int32 SetMaxPingDelayMsec(int iMaxPingDelayMsec)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetMaxPingDelayMsec;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iMaxPingDelayMsec;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetMaxPingDelayMsec


        //Set_MAX_EAGLE24x_CHANNELS-------------------------------------------------------------------------------


        public static Int32 Set_MAX_EAGLE24x_CHANNELS(int iMAX_EAGLE24x_CHANNELS)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSet_MAX_EAGLE24x_CHANNELS;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iMAX_EAGLE24x_CHANNELS;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Set_MAX_EAGLE24x_CHANNELS


        //Set_MAX_EAGLE5x_CHANNELS-------------------------------------------------------------------------------


        public static Int32 Set_MAX_EAGLE5x_CHANNELS(int iMAX_EAGLE5x_CHANNELS)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSet_MAX_EAGLE5x_CHANNELS;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iMAX_EAGLE5x_CHANNELS;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//Set_MAX_EAGLE5x_CHANNELS


        //SetIsAppClosing-------------------------------------------------------------------------------


        public static Int32 SetIsAppClosing(int iTrueFalse)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetIsAppClosing;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iTrueFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetIsAppClosing


        //SetIsIMMIApplication-------------------------------------------------------------------------------


        public static Int32 SetIsIMMIApplication(int iTrueFalse)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetIsIMMIApplication;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iTrueFalse;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetIsIMMIApplication


        //SetWhichChannel_80211-------------------------------------------------------------------------------


        public static Int32 SetWhichChannel_80211(int iWhichChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetWhichChannel_80211;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iWhichChannel;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetWhichChannel_80211



        /// <summary>
        /// The form-closing flag is sent in iTrueFalse, not iParam0, unlike SetIsAppClosing, which
        /// uses iParam0.
        /// </summary>
        public static Int32 PauseEagleEngineDAQ(int iIsFormClosing)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emPauseEagleEngineDAQ;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iTrueFalse = iIsFormClosing;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//PauseEagleEngineDAQ


        //RunSingle24xMode-------------------------------------------------------------------------------


        public static Int32 RunSingle24xMode(string strWhichChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunSingle24xMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strWhichChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunSingle24xMode


        //RunSingle5xMode-------------------------------------------------------------------------------


        public static Int32 RunSingle5xMode(string strWhichChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunSingle5xMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strWhichChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunSingle5xMode


        //RunTraverse24xMode-------------------------------------------------------------------------------


        public static Int32 RunTraverse24xMode(string strWhichSpeed)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunTraverse24xMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strWhichSpeed.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunTraverse24xMode


        //RunTraverse5xMode-------------------------------------------------------------------------------


        public static Int32 RunTraverse5xMode(string strWhichSpeed)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunTraverse5xMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strWhichSpeed.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunTraverse5xMode


        //RunDataAcquisition24xMode-------------------------------------------------------------------------------


        public static Int32 RunDataAcquisition24xMode(string strStartChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunDataAcquisition24xMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strStartChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunDataAcquisition24xMode


        //RunDataAcquisition5xMode-------------------------------------------------------------------------------


        public static Int32 RunDataAcquisition5xMode(string strStartChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunDataAcquisition5xMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strStartChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunDataAcquisition5xMode


        //RunDataAcquisitionSimulatorMode_24x-------------------------------------------------------------------------------


        public static Int32 RunDataAcquisitionSimulatorMode_24x(string strStartChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunDataAcquisitionSimulatorMode_24x;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strStartChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunDataAcquisitionSimulatorMode_24x


        //RunDataAcquisitionSimulatorMode_5x-------------------------------------------------------------------------------


        public static Int32 RunDataAcquisitionSimulatorMode_5x(string strStartChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunDataAcquisitionSimulatorMode_5x;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strStartChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunDataAcquisitionSimulatorMode_5x


        //RunWifiCopperMode-------------------------------------------------------------------------------


        public static Int32 RunWifiCopperMode(string strStartChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunWifiCopperMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strStartChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunWifiCopperMode


        //RunTestOnlyMode-------------------------------------------------------------------------------


        public static Int32 RunTestOnlyMode(string strStartChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunTestOnlyMode;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strStartChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunTestOnlyMode


        //SplashShouldTerminate-------------------------------------------------------------------------------


        public static Int32 SplashShouldTerminate(string strTrueFalse)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSplashShouldTerminate;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strTrueFalse.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SplashShouldTerminate


        //ChangeChannel-------------------------------------------------------------------------------


        public static Int32 ChangeChannel(string strWhichChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emChangeChannel;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strWhichChannel.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//ChangeChannel


        //ChangePacketRate-------------------------------------------------------------------------------


        public static Int32 ChangePacketRate(string strPacketRate)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emChangePacketRate;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strPacketRate.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//ChangePacketRate


        //ChangePacketSize-------------------------------------------------------------------------------


        public static Int32 ChangePacketSize(string strPacketSize)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emChangePacketSize;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.strParam0 = strPacketSize.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//ChangePacketSize


        //GetLocalIPAddress_80211-------------------------------------------------------------------------------


        public static Int32 GetLocalIPAddress_80211(int iWhichAdapter, ref StringBuilder strLocalIPAddress) 
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetLocalIPAddress_80211;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iWhichAdapter;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;
            strLocalIPAddress.Insert(0, kResponseDataXX.strRetValue);

            iRetCode = (Int32)kResponseDataXX.uiRetValue;

            return iRetCode;
        }//GetLocalIPAddress_80211


        //GetGatewayIPAddress_80211-------------------------------------------------------------------------------


        public static Int32 GetGatewayIPAddress_80211(int iWhichAdapter, ref StringBuilder strGatewayIPAddress)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetGatewayIPAddress_80211;
            kPipeDataXX.uiNParams = 1;
            kPipeDataXX.iParam0 = iWhichAdapter;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;
            strGatewayIPAddress.Insert(0, kResponseDataXX.strRetValue);

            iRetCode = (Int32)kResponseDataXX.uiRetValue;

            return iRetCode;
        }//GetGatewayIPAddress_80211



        /// <summary>
        /// The progress text is prepended to the caller's builder. Pass an empty builder on each
        /// poll, or the texts from successive polls accumulate.
        /// </summary>
        public static Int32 GetSplashProgressText(ref StringBuilder strProgressText)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emGetSplashProgressText;
            kPipeDataXX.uiNParams = 0;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            ResponseData_t1 kResponseDataXX = kPipeClient.ServerResponse_t1;
            strProgressText.Insert(0, kResponseDataXX.strRetValue);

            iRetCode = (Int32)kResponseDataXX.uiRetValue;

            return iRetCode;
        }//GetSplashProgressText


        //SetLocalIPAddress_80211-------------------------------------------------------------------------------


        public static Int32 SetLocalIPAddress_80211( int iWhichAdapter, string strLocalIPAddress) 
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetLocalIPAddress_80211;
            kPipeDataXX.uiNParams = 2;
            kPipeDataXX.strParam0 = iWhichAdapter.ToString();
            kPipeDataXX.strParam1 = strLocalIPAddress.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetLocalIPAddress_80211


        //SetGatewayIPAddress_80211-------------------------------------------------------------------------------


        public static Int32 SetGatewayIPAddress_80211(int iWhichAdapter, string strGatewayIPAddress)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetGatewayIPAddress_80211;
            kPipeDataXX.uiNParams = 2;
            kPipeDataXX.strParam0 = iWhichAdapter.ToString();
            kPipeDataXX.strParam1 = strGatewayIPAddress.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetGatewayIPAddress_80211


        //SetConnectionName-------------------------------------------------------------------------------


        public static Int32 SetConnectionName(int iWhichConnection, string strConnectionName)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t2 kPipeDataXX = new PipeData_t2();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t2));
            kPipeDataXX.eEngineCmd = EngineCmds.emSetConnectionName;
            kPipeDataXX.uiNParams = 2;

            kPipeDataXX.strParam0 = iWhichConnection.ToString();
            kPipeDataXX.strParam1 = strConnectionName.ToString();

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//SetConnectionName


        //RunPulse24xMode-------------------------------------------------------------------------------


        public static Int32 RunPulse24xMode( int iDuration, int iInterval, int iChannel )
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunPulse24xMode;
            kPipeDataXX.uiNParams = 3;

            kPipeDataXX.iParam0 = iDuration;
            kPipeDataXX.iParam1 = iInterval;
            kPipeDataXX.iParam2 = iChannel;

            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);

            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunPulse24xMode


        //RunPulse5xMode-------------------------------------------------------------------------------


        public static Int32 RunPulse5xMode(int iDuration, int iInterval, int iChannel)
        {
            int iRetCode = 0;

            MyPipeClient kPipeClient = new MyPipeClient(s_strNamedPipe);

            PipeData_t1 kPipeDataXX = new PipeData_t1();
            kPipeDataXX.iSizeOf = Marshal.SizeOf(typeof(PipeData_t1));
            kPipeDataXX.eEngineCmd = EngineCmds.emRunPulse5xMode;
            kPipeDataXX.uiNParams = 3;

            kPipeDataXX.iParam0 = iDuration;
            kPipeDataXX.iParam1 = iInterval;
            kPipeDataXX.iParam2 = iChannel;


            kPipeClient.DoWork_Synch((object)kPipeDataXX, kPipeDataXX.iSizeOf);


            iRetCode = (Int32)kPipeClient.ServerResponse_t1.uiRetValue;

            return iRetCode;
        }//RunPulse5xMode
    }
}
