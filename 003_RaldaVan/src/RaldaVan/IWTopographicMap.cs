using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.Properties;

using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Heatmap that adds a new sweep of dBm readings each update: old cells fade and cells around
    /// the measured level brighten.
    /// </summary>
    public class IWTopographicMap : BasicHeatmapIW
    {
        // Property ids passed to Api.PEvset for the heatmap data arrays
        private const int PEP_faXDATA = 2135;
        /// <summary>
        /// Y and Z property ids are swapped on purpose in the PEvset calls: MyYData carries
        /// intensity and goes to Z, and MyZData carries the row number and goes to Y.
        /// </summary>
        private const int PEP_faYDATA = 2140;
        private const int PEP_faZDATA = 2900;

        /// <summary>
        /// Delegate signature for chart data updates.
        /// </summary>
        private delegate void UpdateDataDelegate(Pesgo pesgo, int iNElems, ContourData eContourData);

        /// <summary>
        /// Creates the topographic map without drawing the contour
        /// band colors and contour lines immediately.
        /// </summary>
        public IWTopographicMap(
            Pesgo pesgo,
            string strTitle,
            string strSubTitle,
            int iSuggestedNCols,
            int iSuggestedNRows
            )
            : base(
               pesgo,
               strTitle,
               strSubTitle,
               PeCommon.DefaultFontSize.Medium,
               iSuggestedNCols,
               iSuggestedNRows)
        {
        }

        /// <summary>
        /// Iterates over the Interface Window class's Member Variables and Controls and
        /// sets them to whatever is given in the PropertyManager's InitialProperties
        /// object.
        /// </summary>
        public virtual void Recreate(SpectrumType eSpectrumType, InitialProperties props)
        {
            // Set chart title
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                // The literal "<empty>" marks an unset property and keeps the current value; the
                // comparison ignores case.
                this.m_strTitle = props.PropChartTitle;
            }

            // Set chart subtitle
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.m_strSubTitle = props.PropChartSubtitle;
            }

            // Set X axis label
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.XAxisLabel = props.PropXAxisLabel;
            }

            // Set Y axis label
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.YAxisLabel = props.PropYAxisLabel;
            }

            // Set N data points
            if (props.PropNDataPoints != -99)
            {
                // A value of -99 marks an unset count and leaves the current one in place.
                this.NDataPoints = props.PropNDataPoints;
            }

            // Set N subsets
            if (props.PropNSubsets != -99)
            {
                this.NSubsets = props.PropNSubsets;
            }

            // The chart is always rebuilt with a fresh initial heatmap, so every stored intensity
            // goes back to zero.
            CreateChart(eSpectrumType, ContourData.InitialHeatMap);
        }

        /// <summary>
        /// Calculates the x axis frequency value and the row number
        /// for each cell of the heatmap.
        /// </summary>
        public void PrepareXZData_I(int iNBuckets)
        {
            // SET X Axis Grid Numbers
            this.CountTargetCols = iNBuckets;

            // Cell (r, c) sits at index r * CountTargetCols + c; iCount is just c.
            int iCount = 0;
            for (int r = 0; r < this.CountTargetRows; r++)
            {
                iCount = 0;
                for (int c = 0; c < this.CountTargetCols; c++)
                {
                    int targ = iCount + (r * this.CountTargetCols);
                    // X holds the bin's frequency across the current start and stop range, so
                    // every row repeats the same frequency axis.
                    MyXData[targ] = (float)Helpers.BinToHz_I(c, m_pesgo.PeData.Points, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
                    // Rows are numbered from 1, so row 0 plots at Y = 1.
                    MyZData[targ] = (float)(r + 1);
                    iCount++;
                }
            }
        }

        /// <summary>
        /// Fades the existing heatmap values and adds the new row of
        /// signal strengths around the matching rows.
        /// </summary>
        private void PrepareYData_I(float[] afRowOfRawData_dBm, int iNBuckets)
        {
            // SET X Axis Grid Numbers
            this.CountTargetCols = iNBuckets;

            // Each sweep first takes 2 off every cell above zero, then adds to the cells near the
            // new reading, so a cell untouched after one hit of 8 fades out after 4 sweeps.
            int iCount = 0;

            // Fade old data
            for (int r = 0; r < this.CountTargetRows; r++)
            {
                iCount = 0;

                for (int c = 0; c < this.CountTargetCols; c++)
                {
                    int targ = iCount + (r * this.CountTargetCols);

                    // A cell above zero that holds an odd value would drop to -1 here; values only
                    // stay non-negative while every step stays even.
                    if (MyYData[targ] > MIN_VAL_HEATMAP)
                    {
                        MyYData[targ] -= 2;
                    }

                    iCount++;
                }
            }

            // Add new data at 7 rows spanning out from the current signal strength
            iCount = 0;
            int iRawDataIndex = 0;
            // Each column adds a peak of +8 at the level row, +6, +4 and +2 on the neighbouring
            // rows, each capped at MAX_VAL_HEATMAP (63).
            for (int c = 0; c < this.CountTargetCols; c++)
            {
                // Convert dBm value to IW1800 array index
                iRawDataIndex = Helpers.SignalStrength_DbmToRaw_IW1800((int)(afRowOfRawData_dBm[c]));

                // Levels above the grid are clamped to the top row; the index is not clamped at
                // the low end.
                if (iRawDataIndex >= this.CountTargetRows)
                {
                    iRawDataIndex = this.CountTargetRows - 1;
                }

                int targ = iCount + (iRawDataIndex * this.CountTargetCols);
                MyYData[targ] += 8;

                if (MyYData[targ] > MAX_VAL_HEATMAP)
                {
                    MyYData[targ] = MAX_VAL_HEATMAP;
                }

                // Rows above the ROW of current signal black-red gradient
                if ((iRawDataIndex - 1) > 0)
                {
                    targ = iCount + ((iRawDataIndex - 1) * this.CountTargetCols);
                    MyYData[targ] += 6;

                    if (MyYData[targ] > MAX_VAL_HEATMAP)
                    {
                        MyYData[targ] = MAX_VAL_HEATMAP;
                    }
                }

                if ((iRawDataIndex - 2) > 0)
                {
                    targ = iCount + ((iRawDataIndex - 2) * this.CountTargetCols);
                    MyYData[targ] += 4;

                    if (MyYData[targ] > MAX_VAL_HEATMAP)
                    {
                        MyYData[targ] = MAX_VAL_HEATMAP;
                    }
                }

                if ((iRawDataIndex - 3) > 0)
                {
                    targ = iCount + ((iRawDataIndex - 3) * this.CountTargetCols);
                    MyYData[targ] += 2;

                    if (MyYData[targ] > MAX_VAL_HEATMAP)
                    {
                        MyYData[targ] = MAX_VAL_HEATMAP;
                    }
                }

                // Rows below the ROW of current signal black-red gradient
                if ((iRawDataIndex + 1) < this.CountTargetRows)
                {
                    targ = iCount + ((iRawDataIndex + 1) * this.CountTargetCols);
                    MyYData[targ] += 6;

                    if (MyYData[targ] > MAX_VAL_HEATMAP)
                    {
                        MyYData[targ] = MAX_VAL_HEATMAP;
                    }
                }

                if ((iRawDataIndex + 2) < this.CountTargetRows)
                {
                    targ = iCount + ((iRawDataIndex + 2) * this.CountTargetCols);
                    MyYData[targ] += 4;

                    if (MyYData[targ] > MAX_VAL_HEATMAP)
                    {
                        MyYData[targ] = MAX_VAL_HEATMAP;
                    }
                }

                if ((iRawDataIndex + 3) < this.CountTargetRows)
                {
                    targ = iCount + ((iRawDataIndex + 3) * this.CountTargetCols);
                    MyYData[targ] += 2;

                    if (MyYData[targ] > MAX_VAL_HEATMAP)
                    {
                        MyYData[targ] = MAX_VAL_HEATMAP;
                    }
                }
                iCount++;
            }
        }

        /// <summary>
        /// Method used to update the data in this instance of Topographic map
        /// with a new row of signal strengths in dBm.
        /// 
        /// If the number of elements changes while in chart view, then the amount of data
        /// being sent in changes, so we recreate the chart and take this new data.
        /// </summary>
        public void UpdateData(Pesgo pesgo, float[] afRowOfRawData_dBm, int iNElems)
        {
            // After the chart is disposed, updates are dropped silently.
            if (pesgo.IsDisposed)
            {
                return;
            }

            try
            {
                // When the sweep width changes, the chart is rebuilt, which wipes all stored
                // intensity and restarts the heatmap from zeros.
                if (iNElems != m_pesgo.PeData.Points)
                {
                    m_pesgo.PeData.Points = iNElems;
                    CreateChart(SpectrumType.FullSpectrum, ContourData.InitialHeatMap);
                }

                PrepareXZData_I(iNElems);
                PrepareYData_I(afRowOfRawData_dBm, iNElems);
                // m_nTotalPoints decides how many elements the chart copies, so it must match
                // Subsets * Points at this moment.
                Api.PEvset(pesgo.PeSpecial.HObject, PEP_faXDATA, this.MyXData, this.m_nTotalPoints);
                Api.PEvset(pesgo.PeSpecial.HObject, PEP_faZDATA, this.MyYData, this.m_nTotalPoints);
                Api.PEvset(pesgo.PeSpecial.HObject, PEP_faYDATA, this.MyZData, this.m_nTotalPoints);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the chart keeps whatever data it had before.
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Creates chart instance, populates base properties (Title, X axis labels, Y axis labels, etc)
        /// and gives default properties to an instance of Pegraph to prepare it for a contour heatmap.
        /// </summary>
        public override void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
        {
            // populate base colors, titles, etc	
            base.CreateChart(eSpectrumType, eTypeOfData);

            //----------------------------------
            // Configure the axes ranges
            //-----------------------------------
            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.Heatmap_Realtime:
                case SpectrumType.Heatmap_History:
                    // Heatmap views share the full-band axis range, and only ROI narrows X to the
                    // region limits.
                    pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
                    break;

                case SpectrumType.RoiSpectrum:
                    pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.PerceivedRoiStartFrequency, DataGlobals.PerceivedRoiEndFrequency);
                    break;
            }

            //-----------------------------
            // Set Titles, strings, and such based on measurement type
            //-----------------------------

            // Title labels as multiple labels		
            string labelstart = "Start: " + String.Format("{0:#.#} MHz", (DataGlobals.PerceivedStartFrequency / 1.0e6));
            string labelstop = "Stop: " + String.Format("{0:#.#} MHz", (DataGlobals.PerceivedEndFrequency / 1.0e6));

            // "||" splits the bottom title into start and stop parts drawn as separate labels.
            m_pesgo.PeString.MultiBottomTitles[0] = labelstart + "||" + labelstop;
            m_pesgo.PeString.MultiBottomTitles[1] = " ";

            // More formatting changes
            // Set annotation table values and position them within the chart
            // in order to create legend references for channel contour levels
            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                    //---------------------------------
                    // Set annotation table values
                    // and position them within the
                    // chart in order to create
                    // legend references for channel
                    // contour levels
                    //---------------------------------
                    this.m_pesgo.PeAnnotation.Table.Working = 0;
                    // The six-column table has only its first column styled and its width set to
                    // 0; the second column gets a width of 25.
                    this.m_pesgo.PeAnnotation.Table.Rows = 1;
                    this.m_pesgo.PeAnnotation.Table.Columns = 6;
                    this.m_pesgo.PeAnnotation.Table.Type[0, 0] = LegendAnnotationType.SquareSolid;
                    this.m_pesgo.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(73, 88, 108);
                    this.m_pesgo.PeAnnotation.Table.Text[0, 1] = "";
                    this.m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;
                    this.m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;
                    this.m_pesgo.PeAnnotation.Table.Show = true;
                    this.m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
                    this.m_pesgo.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.TopRight;
                    this.m_pesgo.PeAnnotation.Table.BackColor = Color.FromArgb(73, 88, 108);
                    this.m_pesgo.PeAnnotation.Table.Border = TABorder.SingleLine;
                    break;
            }

            // Populate the chart with starting data in order to obtain grid in
            // an orderly manner.  First MyX and MyZ are populated, then MyY.
            try
            {
                // The index grows only for cells inside Subsets x Points, so the data is packed
                // with a stride equal to Points, matching the layout the Prepare methods use.
                int iCountTotalIndex = 0;        // Start at the left side of currentTrace
                for (int iRow = 0; iRow < MAX_ROWS; iRow++)
                {
                    for (int iCol = 0; iCol < BasicHeatmapIW.MAX_COLS; iCol++)
                    {
                        if ((iRow >= 0 && iRow < m_pesgo.PeData.Subsets) && (iCol >= 0 && iCol < m_pesgo.PeData.Points))
                        {
                            MyXData[iCountTotalIndex] = (float)Helpers.BinToHz_I(iCol, m_pesgo.PeData.Points, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
                            MyZData[iCountTotalIndex] = (float)(iRow + 1);
                            MyYData[iCountTotalIndex] = 0.0f;
                            iCountTotalIndex++;
                        }
                    }
                }

                // Same Y and Z swap as in UpdateData: intensity goes to Z and row numbers go to Y.
                Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_faXDATA, this.MyXData, this.m_nTotalPoints);
                Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_faZDATA, this.MyYData, this.m_nTotalPoints);
                Api.PEvset(m_pesgo.PeSpecial.HObject, PEP_faYDATA, this.MyZData, this.m_nTotalPoints);
            }
            catch (Exception)
            {

            }
        }
    }
}
