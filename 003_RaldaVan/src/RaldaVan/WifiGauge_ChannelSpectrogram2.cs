/*
 * Shows a 3D spectrogram chart of throughput per subset across successive sweeps, using
 * ProEssentials through BasicChannelSpectrogram. The constructor and Recreate set titles, labels
 * and subset and point counts, then call CreateChart, which builds the chart, saves it to
 * m_MemoryStream and zeroes it. UpdateData_Real reloads that stream, fills the X, Y and Z arrays
 * from the queued samples, rescales Y and saves the stream again. It returns false while no saved
 * stream exists.
 */
namespace RaldaVan
{
	using System;
	using System.Collections.Generic;

	using Pridetix.ProEssentials;
	using Pridetix.ProEssentials.Style;
	using Pridetix.ProEssentials.Enums;
	using Color = System.Drawing.Color;
	using Drawing=System.Drawing;

	using CalvaTro;

	using MyPe3do = Pridetix.ProEssentials.Pe3dData;

	public class WifiGauge_ChannelSpectrogram2 : BasicChannelSpectrogram
	{
		public WifiGauge_ChannelSpectrogram2 ()
		{
			PeString.MainTitle = BRAVATIX_ChartTitle = "Channel Spectrogram View";
			PeString.SubTitle = BRAVATIX_ChartSubtitle = "Throughput in Mbps";
			BRAVATIX_YAxisLabel = "Throughput (Mbps)";
			BRAVATIX_NSubsets = CalvaTro.DataGlobals.MAX_WIFIGAUGE_DEVICES;
			BRAVATIX_NDataPoints = MyPe3do.MAX_SWEEPS;

			double dMinYCoordinate = 0;
			// A maximum of -1 is not positive, so the MaxYCoordinate setter picks Min-only scaling
			// and leaves the upper bound automatic.
			double dMaxYCoordinate = -1;
			MinYCoordinate = dMinYCoordinate;
			MaxYCoordinate = dMaxYCoordinate;

			CreateChart ();
		}

		public virtual void Recreate (InitialProperties props)
		{
			if (props.PropChartingMode != CalvaTro.ChartingMode.Unknown)
				this.ThisChartingMode = props.PropChartingMode;
			// The literal "<empty>", in any case, means keep the current text. For the counts
			// below, -99 plays the same role.
			if (!props.PropChartTitle.Equals ("<empty>", StringComparison.OrdinalIgnoreCase))
				BRAVATIX_ChartTitle = props.PropChartTitle;
			if (!props.PropChartSubtitle.Equals ("<empty>", StringComparison.OrdinalIgnoreCase))
				BRAVATIX_ChartSubtitle = props.PropChartSubtitle;
			if (!props.PropXAxisLabel.Equals ("<empty>", StringComparison.OrdinalIgnoreCase))
				BRAVATIX_XAxisLabel = props.PropXAxisLabel;
			if (!props.PropYAxisLabel.Equals ("<empty>", StringComparison.OrdinalIgnoreCase))
				BRAVATIX_YAxisLabel = props.PropYAxisLabel;
			if (!props.PropZAxisLabel.Equals ("<empty>", StringComparison.OrdinalIgnoreCase))
				BRAVATIX_ZAxisLabel = props.PropZAxisLabel;

			if (props.PropNDataPoints != -99)
				BRAVATIX_NDataPoints = props.PropNDataPoints;
			if (props.PropNSubsets != -99) {
				BRAVATIX_NSubsets = props.PropNSubsets;
				// Subset labels are rebuilt only for the two known counts: 1..N for devices, or
				// channel numbers from s_aiAvailabelChannels_5x. Any other count keeps the
				// existing labels.
				if (BRAVATIX_NSubsets == CalvaTro.DataGlobals.MAX_WIFIGAUGE_DEVICES) {
					SubsetLabels.Clear ();
					for (int ii = 0; ii < BRAVATIX_NSubsets; ++ii)
						SubsetLabels.Add ((ii + 1).ToString ());
				} else if (BRAVATIX_NSubsets == CalvaTro.DataGlobals.MAX_EAGLE5x_CHANNELS) {
					SubsetLabels.Clear ();
					for (int ii = 0; ii < BRAVATIX_NSubsets; ++ii)
						SubsetLabels.Add (s_aiAvailabelChannels_5x[ii].ToString ());
				}
			}

			CreateChart ();
		}

		/// <summary>
		/// This array is indexed by subset, so it must hold at least MAX_EAGLE5x_CHANNELS entries.
		/// </summary>
		private static int[] s_aiAvailabelChannels_5x = new int[] {36, 40, 44, 48, 52, 56, 60, 64, 100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140};

		override public double MaxYCoordinate {
			get { return m_dMaxYCoordinate; }

			set {
				m_dMaxYCoordinate = value;
				// A positive maximum fixes both bounds. Otherwise only the minimum is fixed.
				if (m_dMaxYCoordinate > 0)
					pecommon.SetYScalingMode (ManualScaleControl.MinMax, MinYCoordinate, m_dMaxYCoordinate);
				else pecommon.SetYScalingMode (ManualScaleControl.Min, MinYCoordinate, m_dMaxYCoordinate);

				PeGrid.Option.CustomGridNumbersY = true;
				CommitProperties ();
			}
		}

		public override bool UpdateData_Real ()
		{
			// If data thread is null don't update
			if (CircQData == null)
				return false;

			try {
				if (IsDisposed)
					return false;

				// Load the graph image before updating it.
				if (m_MemoryStream != null) {
					// Restores the chart state saved by CreateChart or the previous update, so
					// each update starts from that stored configuration.
					PeFunction.LoadObjectFromStream (m_MemoryStream);
					m_MemoryStream.Flush ();
				} else
					return false;

				PeUserInterface.Scrollbar.ViewingHeight = this.ViewingHeight;
				PeUserInterface.Scrollbar.DegreeOfRotation = this.DegreeOfRotation;
				PeUserInterface.Scrollbar.HorzScrollBar = true;
				PeUserInterface.Scrollbar.VertScrollBar = true;

				float[] all_of_tef_data = new float[CalvaTro.DataGlobals.MAX_EAGLE_DBX_CHANNELS];

				object[] orderedObjects = CircQData.GetSamplesInOrder ();
				((float[])orderedObjects [0]).CopyTo (all_of_tef_data, 0);
				float dMaxTP = 0;
				// The loop stops at the first null sample. Sweeps with no sample keep whatever
				// coordinates they already held.
				for (int iSweep = 0; iSweep < MyPe3do.MAX_SWEEPS; ++iSweep) {
					if (orderedObjects [iSweep] == null)
						break;
					((float[])orderedObjects [iSweep]).CopyTo (all_of_tef_data, 0);
					for (int iSubset = 0; iSubset < this.PeData.Subsets; ++iSubset) {
						// Sweeps are stored in reverse inside each subset's block. If MAX_SWEEPS
						// were 100, subset 2 at sweep 0 would land at index 2*100+99 = 299.
						int iSweep1 = MyPe3do.MAX_SWEEPS - 1 - iSweep;
						int iCoord = iSubset * MyPe3do.MAX_SWEEPS + iSweep1;

						MyXData [iCoord] = (float)iSweep + 1;
						MyZData [iCoord] = (float)iSubset + 1;
						MyYData [iCoord] = (float)all_of_tef_data [iSubset];

						// Convert throughput to Mbps
						MyYData [iCoord] *= 8;
						MyYData [iCoord] /= 1000000;

						if (MyYData [iCoord] > dMaxTP)
							dMaxTP = MyYData [iCoord];
					}
				}

				// we are using PEvset for fastest updating performance specifically we
				// are updating the X Data, Y Data and Z Data
				Api.PEvset (PeSpecial.HObject, DllProperties.XData, MyXData, this.PeData.Subsets * this.PeData.Points);
				Api.PEvset (PeSpecial.HObject, DllProperties.YData, MyYData, this.PeData.Subsets * this.PeData.Points);
				Api.PEvset (PeSpecial.HObject, DllProperties.ZData, MyZData, this.PeData.Subsets * this.PeData.Points);

				PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
				PeGrid.Configure.ManualMinY = (double)0;
				// The upper bound works out to about the peak plus 10. A peak of 37 gives f = 4.7
				// and a bound of 47. This overrides the scaling chosen by MaxYCoordinate.
				float f = (dMaxTP + 10) / 10;
				PeGrid.Configure.ManualMaxY = 10d * f;

				PeGrid.Option.CustomGridNumbersX = true;
				PeGrid.Option.CustomGridNumbersY = true;

				#region MemoryStream_SaveObject
				// The newly saved state becomes the starting point for the next update.
				m_MemoryStream = PeFunction.SaveObjectToStream ();
				#endregion MemoryStream_SaveObject
				// Reset the image to that just created
				try {
					PeFunction.ReinitializeResetImage ();
				} catch (Exception ex) {
				}

			} catch (Exception ex) {
				// Any failure during the update is reported only as false.
				return false;
			}
			return true;
		} // end UpdateData_Real

		public void CreateChart ()
		{
			if (IsDisposed)
				return;

			// The chart is saved right after it is built, before UpdateData_Zero runs.
			CreateChartCommon_I ();

			#region MemoryStream_SaveObject
			// Save the container object in the Windows Stream for fastest updating performance
			m_MemoryStream = PeFunction.SaveObjectToStream ();
			#endregion MemoryStream_SaveObject

			// Zero out the graph so no old data remains
			UpdateData_Zero (0);

			// Reset the image to that just created
			try {
				PeFunction.ReinitializeResetImage ();
			} catch (Exception ex) {
			}
		} // end CreateChart
	} // end class WifiGauge_ChannelSpectrogram2
} // end namespace RaldaVan
