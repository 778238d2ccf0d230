/*
 * Drives a bar chart of monitored bands through a wrapped chart control. Recreate and
 * UpdatePointLabels change the stored settings and rebuild through CreateChart, which zeroes the
 * data and fixes the Y scale at 0 to 100. UpdateChart colours each bar and writes all bar heights
 * in one call. The annotation methods show or hide the alert-threshold marker.
 */
namespace RaldaVan
{
	using System;
	using System.Drawing;
	using Pridetix.ProEssentials;
	using Pridetix.ProEssentials.Enums;
	using CalvaTro;

	public class BarBands : BasicBarsIW {
		// ------------------------------------------------------ //

		public BarBands(Pego pego, string strTitle, string strSubTitle) 
							: base(pego, strTitle, strSubTitle, PeCommon.DefaultFontSize.Medium) {
			// ctor
		}

		/// <summary>
		/// "Band-Bars" implements its own "Recreate()" method because it does not inherit anything from a PESGO object
		/// </summary>
		/// <param name="props">	if any flag has a magic-number value, set by InitialProperties ctor, 
		///							then no definition action on that flag is taken. </param>
		public virtual void Recreate(InitialProperties props) {
			// Unlike the spectrogram version, this one does not touch subset labels or the
			// charting mode.
			if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
				m_strTitle = props.PropChartTitle;
			}
			if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
				m_strSubTitle = props.PropChartSubtitle;
			}
			if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
				XAxisLabel = props.PropXAxisLabel;
			}
			if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
				YAxisLabel = props.PropYAxisLabel;
			}
			if (props.PropNDataPoints != -99) {
				NDataPoints = props.PropNDataPoints;
			}
			if (props.PropNSubsets != -99) {
				NSubsets = props.PropNSubsets;
			}
			CreateChart();
		}

		public void UpdatePointLabels(System.Collections.ArrayList aoListPtLabels) {
			// The PointLabels setter empties the list it replaces, and CreateChart copies the
			// labels only if there is at least one per point.
			PointLabels = aoListPtLabels;
			CreateChart();
		}

		public void UpdateAlertThresholdForMonitoredFrequenciesAnnotation() {
			// Each call builds a new Annotations helper over the same control, so nothing is kept
			// between drawing and hiding the marker.
			Annotations Annotations1 = new Annotations(m_pego);
			Annotations1.DrawAlertThresholdForMonitoredFrequencies();
		}

		public void RemoveAlertThresholdForMonitoredFrequenciesAnnotation() {
			Annotations Annotations1 = new Annotations(m_pego);
			Annotations1.HideAlertThresholdForMonitoredFrequencies();
		}

		public bool UpdateChart(int[] aiAmplitudeValues, int iNBands) {
			if (m_pego.IsDisposed) {
			    return false;
			}

			try {
					Annotations Annotations1 = new Annotations(m_pego);
					// The values go into one flat array in subset-major order. Point j reads
					// aiAmplitudeValues[j] and Favorites[j] for every subset, so both need at
					// least Points entries.
					float[] values = new float[m_pego.PeData.Subsets * m_pego.PeData.Points];

					for (int i = 0; i < m_pego.PeData.Subsets; i++) {
							for (int j = 0; j < m_pego.PeData.Points; j++) {
									if (DataGlobals.Favorites[j].IsEnabled) {
											int iRssiPositive = Helpers.SignalStrength_DbmToRaw_WithBaseline(-(aiAmplitudeValues[j]));

											m_pego.PeColor.PointColors[i, j] = Color.FromArgb(128, 255, 128);	
											// An enabled point is green, or red once its negated
											// amplitude reaches the alert threshold. With a
											// threshold of -80, an amplitude of 70 gives -70 and
											// turns red, while 90 gives -90 and stays green.
											if (-(aiAmplitudeValues[j]) >= DataGlobals.AlertThresholdForMonitoredFrequencies) {
													m_pego.PeColor.PointColors[i, j] = Color.FromArgb(255, 128, 128);
											}
											values[i * (m_pego.PeData.Points) + j] = iRssiPositive;
									}
									else {
										 // A disabled point is drawn grey with a fixed height of
										 // 10.
										 m_pego.PeColor.PointColors[i, j] = Color.FromArgb(128, 128, 128);
										 values[i * (m_pego.PeData.Points) + j] = 10;
									}
							}
					}
					// for testing purposes, list median-signal and noise levels to the log window, only if window is open
					if (frmLogText.IsLogTextWindowVisible()) {
							int iNBuckets = (m_pego.PeData.Subsets * m_pego.PeData.Points);	
							float[] xoMonitoredSignals	= new float[iNBuckets];
							for(int i = 0; i < m_pego.PeData.Subsets; ++i) {
								for(int j = 0; j < m_pego.PeData.Points; ++j) {
									// This is for logging only: each value is shifted down by 130
									// before the median is taken, and the chart data is left
									// unchanged.
									xoMonitoredSignals[i * m_pego.PeData.Points + j]	= values[i * m_pego.PeData.Points + j] - 130;
								}
							}
							float fMedianSignal		= Helpers.ComputeMedian(xoMonitoredSignals, (m_pego.PeData.Subsets * m_pego.PeData.Points));
							frmLogText.CrossThreadMethod_LogTextEvent(Color.Blue, string.Format("{0}: NBuckets = {1}; Median Signal = {2}", "Monitored", iNBuckets, fMedianSignal));
					}

					Api.PEvset(m_pego.PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData2_FLOAT, values, (m_pego.PeData.Subsets * m_pego.PeData.Points));		
					CommitProperties();
			}
			catch (System.Exception ex) {
				// Any failure is logged in red and rethrown as ResetSessionException, so the
				// method returns false only when the control is disposed.
				frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Red, ex.Message.ToString());

				throw new ResetSessionException("BarBands:UpdateChart");
			}
			return true;
		}  // UpdateChart

		public override void CreateChart() {
			base.CreateChart();
			// The 0 to 100 scale and the zeroed heights are applied after the base setup, so the
			// bars stay empty until UpdateChart runs.
			pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0, 100);
			float[] values = new float[m_pego.PeData.Subsets * m_pego.PeData.Points];
			 for (int i = 0; i < m_pego.PeData.Subsets; i++) {
				for (int j = 0; j < m_pego.PeData.Points; j++) {
					values[i * (m_pego.PeData.Points) + j] = 0;  //setting up null y-axis values
				}
			 }
			 Api.PEvset(m_pego.PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData2_FLOAT, values, (m_pego.PeData.Subsets * m_pego.PeData.Points));

			 m_pego.PeGrid.WorkingAxis = 0;
			 m_pego.PeGrid.Option.CustomGridNumbersY = true;
			 
			CommitProperties();
		}  // CreateChart
	}  // class BarBands
}  // namespace RaldaVan
