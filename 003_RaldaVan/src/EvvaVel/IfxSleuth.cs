/*
 * Binds the native export_LaunchNamedPipeServer entry in SleuthEngine.dll through P/Invoke, using
 * ANSI strings; the Component subclass holds no state.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace EvvaVel
{
    public class IfxSleuth : Component
    {
        private const string c_strPInvokedDLL = "SleuthEngine.dll";

        [DllImport(c_strPInvokedDLL, EntryPoint = "export_LaunchNamedPipeServer", CharSet = CharSet.Ansi)]
        public static extern void export_LaunchNamedPipeServer();

        public IfxSleuth()
        {
        }
    }
}
