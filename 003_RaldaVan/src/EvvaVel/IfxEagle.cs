/*
 * Binds the native export_LaunchNamedPipeServer entry in EagleEngine.dll through P/Invoke, using
 * ANSI strings; the Component subclass holds no state.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace EvvaVel
{
    public class IfxEagle : Component
    {
        private const string c_strPInvokedDLL = "EagleEngine.dll";

        [DllImport(c_strPInvokedDLL, EntryPoint = "export_LaunchNamedPipeServer", CharSet = CharSet.Ansi)]
        public static extern void export_LaunchNamedPipeServer();

        public IfxEagle()
        {
        }
    }
}
