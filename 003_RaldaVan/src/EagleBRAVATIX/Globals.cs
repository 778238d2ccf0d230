using System;

namespace EagleBRAVATIX
{
    public enum EagleMode
    {
        Eagle24xMode,
        Eagle5xMode
    }

    /// <summary>
    /// Scanner state shared by EagleDBx, its polling thread and the client form. The settings are
    /// static, so they can be used without the Instance.
    /// </summary>
    public sealed class Globals
    {
        private static readonly Globals s_oInstance = new Globals();

        Globals() {}

        public static Globals Instance
        {
            get { return s_oInstance; }
        }

        // Set by the polling thread once the engine reports that initialisation completed.
        private static volatile bool m_bIsAirhornInitCompleted = false;
        public static bool IsAirhornInitCompleted
        {
            get { return m_bIsAirhornInitCompleted; }
            set { m_bIsAirhornInitCompleted = value; }
        }

        // Scanning stays paused until StartDaq clears this flag.
        private static volatile bool m_bPauseAnalyzerScanning = true;
        public static bool PauseAnalyzerScanning
        {
            get { return m_bPauseAnalyzerScanning; }
            set { m_bPauseAnalyzerScanning = value; }
        }

        // MINUS ONE (-1) MEANS *ALL* CHANNELS: the channel the charts read from DataGlobals
        public static int SelectedChannel
        {
            get { return CalvaTro.DataGlobals.CurrentEagleSelectedChannel; }
            set { CalvaTro.DataGlobals.CurrentEagleSelectedChannel = value; }
        }
    }
}
