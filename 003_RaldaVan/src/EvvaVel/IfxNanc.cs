/*
 * Declares a component class whose static method calls directly into a native library export
 * through P/Invoke.
 */
using System.ComponentModel;
using PostSharp.Extensibility;
using System.Runtime.InteropServices;

namespace EvvaVel
{
    public class IfxNanc : System.ComponentModel.Component
    {
        const string c_strPInvokedDLL = "NancEngine.dll";

        /// <summary>
        /// EntryPoint pins the exported symbol name, so the C# method name could change without
        /// breaking the binding.
        /// </summary>
        [DllImport(c_strPInvokedDLL, CharSet = CharSet.Ansi, EntryPoint = "export_LaunchNamedPipeServer")]
        public static extern void export_LaunchNamedPipeServer();
    }
}
