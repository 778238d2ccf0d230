/*
 * Renders a rolling band-by-sweep spectrogram. The constructor and Recreate set the chart size,
 * labels and Y range, then CreateChart builds the control and saves its state to a memory stream.
 * UpdateData_Real reloads that saved state, reads the stored sweeps from CircQData and writes one
 * X, Y and Z value per band and sweep into the flat data arrays. It then hands the arrays to the
 * chart and saves a new state for the next update. CreateChart has to run before the first update;
 * without a saved stream UpdateData_Real returns false.
 */
namespace RaldaVan {
    using System;

    using Pridetix.ProEssentials;
    using Pridetix.ProEssentials.Enums;

    public class BandSpectrogram : BasicChannelSpectrogram {
        public BandSpectrogram() {
            PeString.MainTitle = BRAVATIX_ChartTitle = "Band Spectrogram View";
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "";

            BRAVATIX_NSubsets = CalvaTro.DataGlobals.MAX_SCANNED_BANDS;
            BRAVATIX_NDataPoints = MyPe3do.MAX_SWEEPS;

            // The lower Y bound is the minimum signal strength converted to the raw scale. It is
            // assigned before MaxYCoordinate because that setter reads MinYCoordinate when it
            // picks the scaling mode.
            double dSignalThreshold = CalvaTro.Helpers.SignalStrength_DbmToRaw_Sleuth(CalvaTro.Helpers.MinimumSignalStrength);
            double dMaximumRssi = CalvaTro.Helpers.MaximumRssi;
            MinYCoordinate = dSignalThreshold;
            MaxYCoordinate = dMaximumRssi;

            CreateChart();
        }
        public CalvaTro.CircQ GetCircQData() {
            return CircQData;
        }

        /// <summary>
        /// A property holding "&lt;empty&gt;" or -99 counts as not set and leaves the current value
        /// alone; any other value replaces it before the chart is rebuilt.
        /// </summary>
        public virtual void Recreate(InitialProperties props) {
            if (props.PropChartingMode != CalvaTro.ChartingMode.Unknown) {
                ThisChartingMode = props.PropChartingMode;
            }
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_ChartTitle = props.PropChartTitle;
            }
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_ChartSubtitle = props.PropChartSubtitle;
            }
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_XAxisLabel = props.PropXAxisLabel;
            }
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_YAxisLabel = props.PropYAxisLabel;
            }
            if (!props.PropZAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) {
                BRAVATIX_ZAxisLabel = props.PropZAxisLabel;
            }
            if (props.PropNDataPoints != -99) {
                BRAVATIX_NDataPoints = props.PropNDataPoints;
            }
            if (props.PropNSubsets != -99) {
                BRAVATIX_NSubsets = props.PropNSubsets;
            }
            // Subset labels are replaced only when there are no more of them than subsets, so a
            // longer list is ignored and an empty one clears the labels.
            if (props.SubsetLabels.Count <= BRAVATIX_NSubsets) {
                SubsetLabels.Clear();
                foreach (string strSubsetLabel in props.SubsetLabels) {
                    SubsetLabels.Add(strSubsetLabel);
                }
            }
            CreateChart();
        }

        /// <summary>
        /// A positive maximum fixes both ends of the Y scale, and zero or below fixes only the
        /// minimum. Each assignment also turns the custom Y grid numbers back on and reinitializes
        /// the chart.
        /// </summary>
        public override double MaxYCoordinate {
            set {
                m_dMaxYCoordinate = value;
                if (m_dMaxYCoordinate > 0) {
                    pecommon.SetYScalingMode(ManualScaleControl.MinMax, MinYCoordinate, m_dMaxYCoordinate);
                } else {
                    pecommon.SetYScalingMode(ManualScaleControl.Min, MinYCoordinate, m_dMaxYCoordinate);
                }
                PeGrid.Option.CustomGridNumbersY = true;
                CommitProperties();
            }
            get {
                return m_dMaxYCoordinate;
            }
        }
        public override bool UpdateData_Real() {
            // populate the contents of the chart with data, etc.
            try {
                if (IsDisposed) {
                    return false;
                }
                if (CircQData == null) {
                    return false;
                }

                // Restores the state saved by CreateChart or by the previous update, so each
                // refresh starts from the same configured object.
                if (m_MemoryStream != null) {
                    PeFunction.LoadObjectFromStream(m_MemoryStream);
                    m_MemoryStream.Flush();
                } else {
                    return false;
                }

                PeUserInterface.Scrollbar.ViewingHeight = ViewingHeight;
                PeUserInterface.Scrollbar.DegreeOfRotation = DegreeOfRotation;       // 0 to 90 is bar styles, 270 to 360 is waterfall
                PeUserInterface.Scrollbar.HorzScrollBar = true;
                PeUserInterface.Scrollbar.VertScrollBar = true;

                // get the circular buffer
                float[] xoBuffer = new float[CalvaTro.DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS];
                object[] objData = CircQData.GetSamplesInOrder();

                // Both loops are capped by the chart's current size as well as by the global
                // maxima, which keeps index inside the Subsets*Points arrays. The first null slot
                // ends the stored sweeps. CopyTo throws if a sample array is longer than xoBuffer,
                // and the outer catch turns that into false.
                for (int i = 0; i < Math.Min(MyPe3do.MAX_SWEEPS, PeData.Points); i++) {
                    if (objData[i] == null) {
                        break;
                    }
                    ((float[])(objData[i])).CopyTo(xoBuffer, 0);
                    for (int j = 0; j < Math.Min(CalvaTro.DataGlobals.MAX_SCANNED_BANDS, PeData.Subsets); j++) {
                        // Sweep i goes to column Points-1-i, so with 60 points the first
                        // sample goes to column 59 and the last one to column 0.
                        int rsi = (PeData.Points - 1) - i;    // reverse for normalized 3D
                        // Subset-major layout: band j, column c sits at j*Points+c, for
                        // example with 60 points band 2, column 5 gives 125.
                        int index = j * PeData.Points + rsi;
                        // X holds the 1-based sweep number and Z the 1-based band number, so band
                        // 0 of the first sweep gets X=1 and Z=1, with its amplitude in Y.
                        MyXData[index] = i + 1;
                        MyZData[index] = j + 1;
                        MyYData[index] = (float)(xoBuffer[j]);
                    }
                }

                // Each call passes all Subsets*Points floats, so slots that no sweep reached in
                // this pass keep whatever they held before.
                Api.PEvset(PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData_FLOAT, MyXData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData2_FLOAT, MyYData, (PeData.Subsets * PeData.Points));
                Api.PEvset(PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData3D_FLOAT, MyZData, (PeData.Subsets * PeData.Points));

                pecommon.SetYScalingMode(ManualScaleControl.MinMax, CalvaTro.DataGlobals.ScanBaselineValue_dBm, -30);

                // The state after this update becomes the one the next update reloads. A failed
                // image reset is ignored, so the method still returns true.
                m_MemoryStream = PeFunction.SaveObjectToStream();
                try {
                    PeFunction.ReinitializeResetImage();
                }
                catch (System.Exception) {
                }
            }
            catch (System.Exception) {
                return false;
            }
            return true;
        }  // UpdateData_Real()

        public void CreateChart() {
            if (IsDisposed) {
                return;
            }
            CreateChartCommon_I();

            // The state is saved before UpdateData_Zero and before the final -130 to -30 range, so
            // neither is part of what UpdateData_Real reloads; that method sets its own range on
            // every update.
            m_MemoryStream = PeFunction.SaveObjectToStream();
            UpdateData_Zero(0);
            try {
                PeFunction.ReinitializeResetImage();
            }
            catch (System.Exception) {
            }
            pecommon.SetYScalingMode(ManualScaleControl.MinMax, -130, -30);
        }
    } // BandSpectrogram
}  // namespace RaldaVan
