//*******************************************************************************************************
//
// Filename: IfxSleuth.cs
//
// Description:
// ~~~~~~~~~~~~
//
//      Interprocess IPC communications between the managed application and the
//      SleuthEngine.dll unmanaged DLL, which hosts the engine. This
//      communication is effected principally by the creation of a pipe server thread by SleuthEngine.dll.
//
//*******************************************************************************************************

using System.Windows.Forms;


using System.ComponentModel;
using System.IO.Pipes;

using System.Runtime.InteropServices;
using CalvaTro;


namespace EvvaVel
{
    //*******************************************************************************************************
    //
    // Description
    // ~~~~~~~~~~~~
    // 
    //  The IfxSleuth class provides interprocess communication interfaces (IFX) required by
    //  IpcSleuth.cs.
    //
    //  Its sole purpose it to provision the SleuthEngine.dll
    //  Dynamically Linked Library with a Named Pipe.
    //
    //  The Named Pipe is used to to bind together (interprocess communciations) the
    //  native code unmanaged engine, SleuthEngine.dll, and the managed IPC marshalling class,
    //  IpcSleuth.
    //
    //*******************************************************************************************************

    public class IfxSleuth : System.ComponentModel.Component
    {
        // *****************************************************
        // Module level Platform Invocation DLL reference strings:
        const string c_strPInvokedDLL = "SleuthEngine.dll";

        // *****************************************************
        // External function references:

        [DllImport(c_strPInvokedDLL, CharSet = CharSet.Ansi)]
        public static extern void export_LaunchNamedPipeServer();


    }
}
