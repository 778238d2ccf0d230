using System;
using System.Data;
using System.Windows.Forms;
using CalvaTro;
using CalvaTro.Charts;
using ComponentFactory.Krypton.Toolkit;

namespace GridBRAVATIX
{
    /// <summary>
    /// Grid of the 2.4 GHz Wi-Fi channels, best first, from DataGlobals' best-channel results:
    /// a channel's relative 'best' units are how many dB its mean signal lies below that of the
    /// busiest channel.
    /// </summary>
    public class BestChannelGridCtrl : UserControl
    {
        private KryptonDataGridView m_dgvBestChannels = new KryptonDataGridView();
        private DataTable m_dtBestChannels = new DataTable("BestChannels");

        public KryptonDataGridView OurDataView
        {
            get { return m_dgvBestChannels; }
        }

        public DataTable OurDataTable
        {
            get { return m_dtBestChannels; }
        }

        public BestChannelGridCtrl()
        {
            m_dtBestChannels.Columns.Add("Channel", typeof(int));
            m_dtBestChannels.Columns.Add("BestUnits", typeof(int));
            m_dgvBestChannels.Columns.Add("Channel", "Channel");
            m_dgvBestChannels.Columns.Add("BestUnits", "Relative 'Best' Units");

            m_dgvBestChannels.Dock = DockStyle.Fill;
            m_dgvBestChannels.ReadOnly = true;
            m_dgvBestChannels.AllowUserToAddRows = false;
            m_dgvBestChannels.AllowUserToDeleteRows = false;
            m_dgvBestChannels.RowHeadersVisible = false;
            m_dgvBestChannels.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(m_dgvBestChannels);
            UpdateGrid();
        }

        /// <summary>
        /// Refills the table and the view, best channel first; nothing before the first scan.
        /// </summary>
        public void UpdateGrid()
        {
            m_dtBestChannels.Rows.Clear();
            m_dgvBestChannels.Rows.Clear();
            BestChannelResults[] aoResults = DataGlobals.BestChannelResults;
            if (aoResults[0].Scans == 0)
                return;

            double dBusiestDbm = double.MinValue;
            for (int i = 0; i < DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS; i++)
                dBusiestDbm = Math.Max(dBusiestDbm, aoResults[i].MeanDbm);

            for (int i = 0; i < DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS; i++)
                m_dtBestChannels.Rows.Add(i + 1, (int)Math.Round(dBusiestDbm - aoResults[i].MeanDbm));

            foreach (DataRow row in m_dtBestChannels.Select("", "BestUnits DESC, Channel"))
                m_dgvBestChannels.Rows.Add(row[0], row[1]);
        }
    }
}
