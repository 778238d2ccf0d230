//*******************************************************************************************************
//
// Filename: IfxTemplate.cs
//
// Description:
// ~~~~~~~~~~~~
//
//      Interprocess IPC communications between the managed application and the
//      Template.dll unmanaged DLL, which hosts the engine. This
//      communication is effected principally by the creation of a pipe server thread by Template.dll.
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
    //  The IfxTemplate class provides interprocess communication interfaces (IFX) required by
    //  IpcTemplate.cs.
    //
    //  Its sole purpose it to provision the Template.dll
    //  Dynamically Linked Library with a Named Pipe.
    //
    //  The Named Pipe is used to to bind together (interprocess communciations) the
    //  native code unmanaged engine, Template.dll, and the managed IPC marshalling class,
    //  IpcTemplate.
    //
    //*******************************************************************************************************

    public class IfxTemplate : System.ComponentModel.Component
    {
        // *****************************************************
        // Module level Platform Invocation DLL reference strings:
        const string c_strPInvokedDLL = "Template.dll";

        // *****************************************************
        // External function references:
        
        [DllImport(c_strPInvokedDLL, CharSet = CharSet.Ansi)]
        public static extern void export_LaunchNamedPipeServer();


    }
}
