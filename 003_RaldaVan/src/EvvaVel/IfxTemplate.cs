/*
 * Binds the native export_LaunchNamedPipeServer entry in Template.dll through P/Invoke, using ANSI
 * strings; the Component subclass holds no state.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace EvvaVel
{
    public class IfxTemplate : Component
    {
        private const string c_strPInvokedDLL = "Template.dll";

        [DllImport(c_strPInvokedDLL, EntryPoint = "export_LaunchNamedPipeServer", CharSet = CharSet.Ansi)]
        public static extern void export_LaunchNamedPipeServer();

        public IfxTemplate()
        {
        }
    }
}
