using System;
using System.Windows.Forms;
using CalvaTro;

namespace Scanner
{
    static class Program
    {
        /// <summary>Starts the scanner program: its window opens the engine once shown.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ScannerForm());
        }
    }
}
