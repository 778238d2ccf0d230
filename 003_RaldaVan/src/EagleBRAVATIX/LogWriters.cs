using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CalvaTro;
using EvvaVel;

namespace EagleBRAVATIX
{
    /// <summary>
    /// Records the engine's completed sweeps into the XML log under DataFiles, one Scan element
    /// each, as they arrive on the master timer. The log is complete once Close has run;
    /// EagleDBx.btnSaveRecording_Click then copies it to the file the user picks.
    /// </summary>
    public abstract class LogWriter
    {
        /// <summary>
        /// A non-null writer is what marks a recording as running.
        /// </summary>
        private XmlTextWriter m_xmlWriter = null;
        private string m_strLogFullPathname = "";
        private int m_nChannels = 0;
        private int m_nScans = 0;
        private int m_iLastSweep = 0;
        private bool m_bTimerHandlerAdded = false;

        // Name of one value of a scan, and the engine's values of the last sweep.
        protected abstract string ItemName { get; }
        protected abstract int ItemCount();
        protected abstract int ReadItem(int i);

        public int NumberOfScans
        {
            get { return m_nScans; }
        }

        public string LogFullPathname
        {
            get { return m_strLogFullPathname; }
        }

        public bool IsRecording()
        {
            return m_xmlWriter != null;
        }

        /// <summary>
        /// Starts a new log (replacing the previous one), recording the sweeps completed from now
        /// on with at most nChannels values each.
        /// </summary>
        public bool Open(string sAppId, string sFormatId, string sSoftwareAppVersion, int nChannels, ScannerForm formClient)
        {
            try
            {
                string sFolder = Path.Combine(Application.StartupPath, "DataFiles");
                Directory.CreateDirectory(sFolder);
                // The name depends only on the app id, so each Open overwrites the previous
                // recording.
                m_strLogFullPathname = Path.Combine(sFolder, sAppId + "_Recording.xml");

                m_xmlWriter = new XmlTextWriter(m_strLogFullPathname, Encoding.UTF8);
                m_xmlWriter.Formatting = Formatting.Indented;
                m_xmlWriter.WriteStartDocument();
                m_xmlWriter.WriteStartElement("LogFile");
                m_xmlWriter.WriteAttributeString("AppID", sAppId);
                m_xmlWriter.WriteAttributeString("FormatID", sFormatId);
                m_xmlWriter.WriteAttributeString("SoftwareVersion", sSoftwareAppVersion);
                m_xmlWriter.WriteAttributeString("Channels", nChannels.ToString());
                m_xmlWriter.WriteAttributeString("Units", "BytesPerSec");
                m_xmlWriter.WriteAttributeString("Started", DateTime.Now.ToString("s"));
                // Flushed so the header is on disk even if no sweep follows.
                m_xmlWriter.Flush();
            }
            catch (Exception e)
            {
                // On failure nothing records: the writer stays null and the counters keep their
                // old values.
                m_xmlWriter = null;
                MessageBox.Show(formClient, "Could not create the file used for Data Recording (" + m_strLogFullPathname + "): " + e.Message, "Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            m_nChannels = nChannels;
            m_nScans = 0;
            // The baseline is the sweep current at Open, so the first Scan is the first sweep
            // completed after it.
            m_iLastSweep = IfxEagleEngine.GetTransmitCounter();

            // The timer handler is added once per instance; later Opens reuse it, and after Close
            // it returns at once.
            if (!m_bTimerHandlerAdded)
            {
                MyTimer.AddHandler(new TimerDelegate_OnTimedEventHandler(OnTimedEvent));
                m_bTimerHandlerAdded = true;
            }
            return true;
        }

        private void OnTimedEvent(object source, EventArgs e)
        {
            if (!IsRecording()) return;
            int iSweep = IfxEagleEngine.GetTransmitCounter();
            // Only a change of the counter writes a Scan; sweeps finished between two timer events
            // yield one Scan.
            if (iSweep == m_iLastSweep) return;

            m_iLastSweep = iSweep;
            m_nScans++;

            m_xmlWriter.WriteStartElement("Scan");
            m_xmlWriter.WriteAttributeString("Number", m_nScans.ToString());
            m_xmlWriter.WriteAttributeString("Time", DateTime.Now.ToString("HH:mm:ss.fff"));
            // At most the count given to Open: with 8 there and 11 engine channels, each Scan
            // holds 8 items.
            int nItems = Math.Min(m_nChannels, ItemCount());
            for (int i = 0; i < nItems; i++)
            {
                m_xmlWriter.WriteStartElement(ItemName);
                // Item numbers are 1-based.
                m_xmlWriter.WriteAttributeString("Number", (i + 1).ToString());
                m_xmlWriter.WriteString(ReadItem(i).ToString());
                m_xmlWriter.WriteEndElement();
            }
            m_xmlWriter.WriteEndElement();
            // Each Scan is flushed so the file holds every completed sweep while recording goes
            // on.
            m_xmlWriter.Flush();
        }

        public void Close()
        {
            // Closing when not recording does nothing, so Close may be called more than once.
            if (!IsRecording()) return;

            // WriteEndDocument also closes the open LogFile element.
            m_xmlWriter.WriteEndDocument();
            m_xmlWriter.Close();
            m_xmlWriter = null;
        }
    }

    /// <summary>WifiEagle logs: the rate each channel blast reached.</summary>
    public sealed class LogWriter_Eagle : LogWriter
    {
        /// <summary>
        /// One writer per log kind, shared through Instance.
        /// </summary>
        private static readonly LogWriter_Eagle s_oInstance = new LogWriter_Eagle();

        public static LogWriter_Eagle Instance
        {
            get { return s_oInstance; }
        }

        public static string GetWifiEagleAppID() { return "WifiEagle"; }
        public static string GetWifiEagleFormatID() { return "WE1.0"; }

        protected override string ItemName { get { return "Channel"; } }
        protected override int ItemCount() { return IfxEagleEngine.GetBlastChannelCount(); }
        protected override int ReadItem(int i) { return IfxEagleEngine.GetChannelBlastData(i); }
    }

    /// <summary>WifiGauge logs: the ping rate of each connected adapter.</summary>
    public sealed class LogWriter_Gauge : LogWriter
    {
        private static readonly LogWriter_Gauge s_oInstance = new LogWriter_Gauge();

        public static LogWriter_Gauge Instance
        {
            get { return s_oInstance; }
        }

        protected override string ItemName { get { return "Adapter"; } }
        protected override int ItemCount() { return IfxEagleEngine.GetPingAdapterCount(); }
        protected override int ReadItem(int i) { return IfxEagleEngine.GetAdapterPingData(i); }
    }

    /// <summary>The identity of the WifiGauge logs it reads (format version 2).</summary>
    public static class LogReader_WifiGauge_v2
    {
        public static string GetWifiGaugeAppID() { return "WifiGauge"; }
        public static string GetWifiGaugeFormatID() { return "WG2.0"; }
    }
}
