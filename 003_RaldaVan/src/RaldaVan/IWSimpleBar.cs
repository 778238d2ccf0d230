/*
 * Drives a bar chart through a Pego instance whose base class builds the layout. CreateChart sets
 * every bar to zero on a fixed 0 to 100 Y scale, and UpdateChart later recolors and refills the
 * bars from DataGlobals favorite-frequency state. Recreate and UpdatePointLabels change stored
 * settings and then rebuild through CreateChart, which zeroes any values UpdateChart wrote until
 * it runs again. Data arrays are laid out subset by subset, so a value's index is subset * Points
 * + point, and every PEvset call is passed the full Subsets * Points length.
 */
using System;
using System.Drawing;
using System.Collections;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
	public class IWSimpleBar: BasicBarsIW
	{
		#region Public Methods

		/// <summary>
		/// Title and subtitle go straight to the base, and the font size is always Medium.
		/// </summary>
		public IWSimpleBar(Pego pego, string strTitle, string strSubTitle): base(pego, strTitle, strSubTitle, PeCommon.DefaultFontSize.Medium)
		{
		} // IWSimpleBar constructor
        
        public virtual void Recreate(InitialProperties props)
        {
            // A property equal to "<empty>" in any letter case, or a count of -99, keeps the
            // current value. Any other value overwrites it before the chart is rebuilt.
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                m_strTitle = props.PropChartTitle;
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                m_strSubTitle = props.PropChartSubtitle;
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                XAxisLabel = props.PropXAxisLabel;
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
                YAxisLabel = props.PropYAxisLabel;
            if (props.PropNDataPoints != -99)
                NDataPoints = props.PropNDataPoints;
            if (props.PropNSubsets != -99)
                NSubsets = props.PropNSubsets;
            
            CreateChart();
        } // Recreate
        
		public void UpdatePointLabels(ArrayList aoListPtLabels)
		{
			PointLabels = aoListPtLabels;
			// Rebuilding sets all bars back to zero, so the data returns only on the next
			// UpdateChart call.
			CreateChart();
		} // public void UpdatePointLabels

        
		public void UpdateAlertThresholdForMonitoredFrequenciesAnnotation()
		{
			// Each call builds a new Annotations wrapper over the same Pego, so neither annotation
			// method keeps an annotation object of its own.
			Annotations oAnnotations = new Annotations(m_pego);
			oAnnotations.DrawAlertThresholdForMonitoredFrequencies();
		} // public void UpdateAlertThresholdForMonitoredFrequenciesAnnotation()
		public void RemoveAlertThresholdForMonitoredFrequenciesAnnotation()
		{
			Annotations oAnnotations = new Annotations(m_pego);
			oAnnotations.HideAlertThresholdForMonitoredFrequencies();
		} // public void RemoveAlertThresholdForMonitoredFrequenciesAnnotation()


		public bool UpdateChart(SpectrumType eSpectrumType)
		{
			try
			{
				// A disposed chart returns false without touching data; an exception anywhere
				// below ends in ResetSessionException instead.
				if (m_pego.IsDisposed)
					return false;
				
				const int iSIGNAL_OFFSET = 130;
				
				SpectrumType eSpectrumTypeLocal = eSpectrumType;
				// Only FavoriteFrequencies writes data; any other type goes straight to
				// CommitProperties and still returns true.
				switch (eSpectrumTypeLocal)
				{
					case SpectrumType.FavoriteFrequencies:
						Annotations oAnnotations = new Annotations(m_pego);

						float[] aiDataLocal1 = new float[m_pego.PeData.Subsets * m_pego.PeData.Points];
						// A1. For all subsets and points
						for (int iSubsetNum = 0; iSubsetNum < m_pego.PeData.Subsets; iSubsetNum++)
						{
							for (int iPtNum = 0; iPtNum < m_pego.PeData.Points; iPtNum++)
							{
								// Favorites and FavoriteFrequencyRawSignalStrengths are indexed by
								// point only, so every subset gets the same value and color for a
								// point, and both must hold at least Points entries.
								if (DataGlobals.Favorites[iPtNum].IsEnabled)
								{
									// A1.b.1. Set the bar color accordingly
									m_pego.PeColor.PointColors[iSubsetNum, iPtNum] = Color.FromArgb(128, 255, 128);
									// A strength exactly equal to the threshold counts as an alert
									// and turns the enabled bar from green to red.
									if (DataGlobals.FavoriteFrequencyRawSignalStrengths[iPtNum] >= DataGlobals.AlertThresholdForMonitoredFrequencies)
										m_pego.PeColor.PointColors[iSubsetNum, iPtNum] = Color.FromArgb(255, 128, 128);

									aiDataLocal1[iSubsetNum * m_pego.PeData.Points + iPtNum] = DataGlobals.FavoriteFrequencyRawSignalStrengths[iPtNum];
								}
								else
								{
									// A1.c.1. Set the bar color accordingly
									m_pego.PeColor.PointColors[iSubsetNum, iPtNum] = Color.FromArgb(128, 128, 128);
									// Disabled points are drawn gray at a fixed height of 10
									// instead of keeping their old value.
									aiDataLocal1[iSubsetNum * m_pego.PeData.Points + iPtNum] = 10f;
								} // else if (DataGlobals.Favorites[iPtNum].IsEnabled)
							} // for (int iPtNum = 0; iPtNum < m_pego.PeData.Points; iPtNum++)

						} // for (int iSubsetNum = 0; iSubsetNum < m_pego.PeData.Subsets; iSubsetNum++)

						// Log the median signal strength when the log window is visible
						if (frmLogText.IsLogTextWindowVisible())
						{
							float[] aiDataLocal2 = new float[m_pego.PeData.Subsets * m_pego.PeData.Points];
							for (int iSubsetNum = 0; iSubsetNum < m_pego.PeData.Subsets; iSubsetNum++)
								for (int iPtNum = 0; iPtNum < m_pego.PeData.Points; iPtNum++)
									aiDataLocal2[iSubsetNum * m_pego.PeData.Points + iPtNum] = aiDataLocal1[iSubsetNum * m_pego.PeData.Points + iPtNum] - iSIGNAL_OFFSET;

							int iDataSize = m_pego.PeData.Subsets *m_pego.PeData.Points;
							float fMedian = Helpers.ComputeMedian(aiDataLocal2, iDataSize);
							frmLogText.CrossThreadMethod_LogTextEvent(Color.Blue, string.Format("{0}: NBuckets = {1}; Median Signal = {2}", "Monitored", iDataSize, fMedian));
						} // if (frmLogText.IsLogTextWindowVisible())
						// With 2 subsets of 8 points, subset 1 point 3 lands at index 1 * 8 + 3 =
						// 11 of 16.
						Pridetix.ProEssentials.Api.PEvset(m_pego.PeSpecial.HObject, (int)ePEAPI.YDATA, aiDataLocal1, m_pego.PeData.Subsets * m_pego.PeData.Points);
						break;

					default:
						break;
				} // switch (eSpectrumTypeLocal)
                CommitProperties();
			}
			catch (Exception pcException)
			{
				// Callers get ResetSessionException instead of false, and the original message
				// survives only in the red log line.
				frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, pcException.Message.ToString());
				throw new ResetSessionException("IWSimpleBar:UpdateChart");
			}
			return true;
		} // public bool UpdateChart(SpectrumType eSpectrumType)
		

		public override void CreateChart()
		{
			base.CreateChart ();
			// The fixed 0 to 100 range is set after base.CreateChart, so it is the last Y scaling
			// applied here.
			pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0.0, 100.0);
			
			// Set initial chart data values
			float[] aiData1 = new float[m_pego.PeData.Subsets * m_pego.PeData.Points];
			// For all subsets and points
			for (int iSubsetNum = 0; iSubsetNum < m_pego.PeData.Subsets; iSubsetNum++)
				for (int iPtNum = 0; iPtNum < m_pego.PeData.Points; iPtNum++)
					aiData1[iSubsetNum * m_pego.PeData.Points + iPtNum] = 0;
			Pridetix.ProEssentials.Api.PEvset(m_pego.PeSpecial.HObject, (int)ePEAPI.YDATA, aiData1, m_pego.PeData.Subsets * m_pego.PeData.Points);
            m_pego.PeGrid.WorkingAxis = 0;
            m_pego.PeGrid.Option.CustomGridNumbersY = true;
            // UpdateChart commits again after each refill.
            CommitProperties();
           
		} // CreateChart


		#endregion

	} // public class IWSimpleBar: BasicBarsIW
} // namespace RaldaVan
