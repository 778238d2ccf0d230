/*
 * Holds a chart's initial settings as a plain property bag: charting mode, titles, axis labels,
 * counts, Y range, frequency range and subset labels. Unset values are marked by sentinels,
 * "<empty>" for strings and -99 for numbers. Each property simply reads or writes its field with
 * no checks.
 */
using System.Collections;
using System.Windows.Forms;
using CalvaTro;

namespace RaldaVan
{
    public class InitialProperties
    {
		ChartingMode	m_eChartingMode = ChartingMode.Unknown;
		string			m_strChartTitle = "<empty>";
		string			m_strChartSubtitle = "<empty>";
		string			m_strXAxisLabel = "<empty>";
		string			m_strYAxisLabel = "<empty>";
		string			m_strZAxisLabel = "<empty>";
		/// <summary>
		/// -99 marks a numeric field that has not been set.
		/// </summary>
		int				m_iNDataPoints = -99;
		int				m_iNSubsets = -99;
        int             m_iNChannels = -99;
		int				m_iMaxYCoordinate = -99;
		int				m_iMinYCoordinate = -99;
        long            m_i64StartFrequency = -99;
        long             m_i64EndFrequency = -99;
		/// <summary>
		/// Starts null; nothing in this class creates the list.
		/// </summary>
		ArrayList		m_arrSubsetLabels;

        // construction/destruction
        public InitialProperties()
		{
			// Puts the same sentinels in place that the field initializers use.
			Clear();
		}
		/// <summary>
		/// Resets the mode, text, count and coordinate fields to their sentinels. The two frequency
		/// fields and the subset label list keep their values.
		/// </summary>
		public void		Clear()
		{
			m_eChartingMode = ChartingMode.Unknown;
			m_strChartTitle = "<empty>";
			m_strChartSubtitle = "<empty>";
			m_strXAxisLabel = "<empty>";
			m_strYAxisLabel = "<empty>";
			m_strZAxisLabel = "<empty>";
			m_iNDataPoints = -99;
			m_iNSubsets = -99;
            m_iNChannels = -99;
			m_iMaxYCoordinate = -99;
			m_iMinYCoordinate = -99;
		}

        // operations
        public ChartingMode PropChartingMode
        {
            set { m_eChartingMode = value; }
            get { return m_eChartingMode; }
        }
        public string PropChartTitle
        {
            set { m_strChartTitle = value; }
            get { return m_strChartTitle; }
        }
        public string PropChartSubtitle
        {
            set { m_strChartSubtitle = value; }
            get { return m_strChartSubtitle; }
        }
        public string PropXAxisLabel
        {
            set { m_strXAxisLabel = value; }
            get { return m_strXAxisLabel; }
        }
        public string PropYAxisLabel
        {
            set { m_strYAxisLabel = value; }
            get { return m_strYAxisLabel; }
        }
        public string PropZAxisLabel
        {
            set { m_strZAxisLabel = value; }
            get { return m_strZAxisLabel; }
        }
        public int PropNDataPoints
        {
            set { m_iNDataPoints = value; }
            get { return m_iNDataPoints; }
        }
        public int PropNSubsets
        {
            set { m_iNSubsets = value; }
            get { return m_iNSubsets; }
        }
        public int PropNChannels
        {
            set { m_iNChannels = value; }
            get { return m_iNChannels; }
        }
        public int PropMaxYCoordinate
        {
            set { m_iMaxYCoordinate = value; }
            get { return m_iMaxYCoordinate; }
        }
        public int PropMinYCoordinate
        {
            set { m_iMinYCoordinate = value; }
            get { return m_iMinYCoordinate; }
        }
        public long PropStartFrequency
        {
            set { m_i64StartFrequency = value; }
            get { return m_i64StartFrequency; }
        }
        public long PropEndFrequency
        {
            set { m_i64EndFrequency = value; }
            get { return m_i64EndFrequency; }
        }
        /// <summary>
        /// The setter stores the reference it is given; no copy is made.
        /// </summary>
        public ArrayList SubsetLabels
        {
            set { m_arrSubsetLabels = value; }
            get { return m_arrSubsetLabels; }
        }

    } // class InitialProperties
} // namespace RaldaVan
