/*
 * Drives a ProEssentials Pesgo heat map of successive sweeps on top of BasicHeatmapIW. Sweep rows
 * are kept in the circular queue CircQData. PrepareData reads them in the order GetSamplesInOrder
 * returns, scales each value into 0..63 and writes the flat MyXData/MyYData/MyZData arrays, which
 * UpdateData hands to the chart through PEvset. CreateChart lets the base build the chart, sets
 * x-axis scaling and titles for the spectrum type, and ends by loading initial data. Recreate
 * applies only the properties that are not placeholders before calling CreateChart. Cursor
 * positions are converted to graph coordinates to show the elapsed time of the scan under the
 * mouse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CalvaTro;

using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.EventArg;
using Pridetix.ProEssentials.CustomEnums;

namespace RaldaVan
{
    public class IWContourMap : BasicHeatmapIW
    {
        /// <summary>
        /// Property identifiers used by UpdateData to write whole data arrays through Api.PEvset.
        /// </summary>
        private const int PEP_faXDATA = 2135;
        private const int PEP_faYDATA = 2140;
        private const int PEP_faZDATA = 2900;

        /// <summary>
        /// Has the same parameters as UpdateData.
        /// </summary>
        private delegate void UpdateDataDelegate(Pesgo pesgo, int iNElems, CalvaTro.ContourData eContourData);

        public IWContourMap(Pesgo pesgo, string strTitle, string strSubTitle, int iSuggestedNCols, int iSuggestedNRows)
            : base(pesgo, strTitle, strSubTitle, PeCommon.DefaultFontSize.Medium, iSuggestedNCols, iSuggestedNRows)
        {
        }

        //
        // public/internal methods
        //
        public CalvaTro.CircQ GetCircQData()
        {
            return (CircQData);
        }

        public virtual void Recreate(SpectrumType eSpectrumType, InitialProperties props)
        {
            // "<empty>" (compared case-insensitively) and -99 mean "keep the current value".
            // CreateChart then always rebuilds the chart with InitialHeatMap, which adds 250
            // filler rows to CircQData.
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase)) 
            {
                this.m_strTitle = props.PropChartTitle;
            }
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.m_strSubTitle = props.PropChartSubtitle;
            }
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.XAxisLabel = props.PropXAxisLabel;
            }
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.YAxisLabel = props.PropYAxisLabel;
            }
            if (props.PropNDataPoints != -99) 
            {
                this.NDataPoints = props.PropNDataPoints;
            }
            if (props.PropNSubsets != -99)
            {
                this.NSubsets = props.PropNSubsets;
            }
            
            CreateChart(eSpectrumType, CalvaTro.ContourData.InitialHeatMap);
        }

        public void UpdateGridCoordTimestampAnnotation(Pesgo pesgo, int iTimeIntervalPerScan)
        {
            double fChartXPos = 0.0;
            double fChartYPos = 0.0;
            // Uses the cursor's last mouse-move position; the graph Y coordinate is taken as a
            // scan offset.
            ConvertCoordinates_PixelToGraph(pesgo.PeUserInterface.Cursor.LastMouseMove, ref fChartXPos, ref fChartYPos);
            
            #region obtain timestamp from YCoord 
            // Example: FirstScanHeatMap 10 and fChartYPos 4.7 truncate to scan 14. With a 30 s
            // interval that is 420 s, shown as minutes and seconds.
            int iScan = (int)CalvaTro.DataGlobals.FirstScanHeatMap + (int)fChartYPos;
            int iTimeStamp = iScan * iTimeIntervalPerScan;
            TimeSpan ts = TimeSpan.FromSeconds(iTimeStamp);
            string sTimeStamp = "";
            // Picks the largest non-zero unit, and a zero span gives an empty string. The "##"
            // format has no required digit, so a zero field prints as nothing, for example "7
            // mins,  secs" for 420 s.
            if (ts.Hours > 0)
            {
                sTimeStamp = String.Format("{0:##} hrs, {1:##} mins, {2:##} secs", ts.Hours, ts.Minutes, ts.Seconds);
            }
            else if (ts.Minutes > 0)
            {
                sTimeStamp = String.Format("{0:##} mins, {1:##} secs", ts.Minutes, ts.Seconds);
            }
            else if (ts.Seconds > 0)
            {
                sTimeStamp = String.Format("{0:##} secs", ts.Seconds);
            }
            else
            {
                sTimeStamp = "";
            }
            #endregion obtain timestamp from YCoord

            #region adjust heatmap title "timestamp"
            // The text is passed to a new Annotations wrapper for this chart on each call.
            Annotations Annotations1 = new Annotations(pesgo);
            string sDisplay = sTimeStamp;
            Annotations1.UpdateGridCoordinates(sDisplay);
            #endregion
        }

        public void ConvertCoordinates_PixelToGraph(System.Drawing.Point mousePt, ref double fChartXPos, ref double fChartYPos)
        {
            // Outputs are reset first, and subset 0 is passed to ConvPixelToGraph, which writes
            // the graph X and Y through the ref arguments.
            fChartXPos = 0.0;
            fChartYPos = 0.0;
            int mouseX = (int)mousePt.X;
            int mouseY = (int)mousePt.Y;
            int nSubset = 0;
            int xPixelPos = mouseX;
            int yPixelPos = mouseY;
            this.m_pesgo.PeFunction.ConvPixelToGraph(ref nSubset, ref xPixelPos, ref yPixelPos, ref fChartXPos, ref fChartYPos, false, false, false);
        }

        /// <summary>
        /// Each value is negated, converted by SignalStrength_DbmToRaw_WithBaseline, multiplied by
        /// 2.55 and the slider factor, divided by 4 and truncated, then clamped to 0..63. Example:
        /// a converted value of 50 with factor 1 gives 127.5, then 31.875, then 31. Only the first
        /// iPointsPerScan entries change, so the array must be at least that long.
        /// </summary>
        public void ScaleYData(ref int[] aiScanRow, int iPointsPerScan)
        {
            double fY = 0.0;
            for (int i = 0; i < iPointsPerScan; i++)
            {
                fY = CalvaTro.Helpers.SignalStrength_DbmToRaw_WithBaseline(-1 * aiScanRow[i]);
                fY = fY * 2.55;
                fY = fY * this.m_fHeatmapSliderScalingFactor;
                aiScanRow[i] = (int)((double)fY / 4.0);
                if (aiScanRow[i] < 0)
                {
                    aiScanRow[i] = 0;
                }
                else if (aiScanRow[i] > 63)
                {
                    aiScanRow[i] = 63;
                }
            }
        }

        /// <summary>
        /// Works like ScaleYData, except that the input is truncated to int before negation and the
        /// result keeps its fraction, so the example above yields 31.875.
        /// </summary>
        public void ScaleYDataF(ref float[] afScanRow, int iPointsPerScan)
        {
            double fY = 0.0;
            for (int i = 0; i < iPointsPerScan; i++)
            {
                fY = CalvaTro.Helpers.SignalStrength_DbmToRaw_WithBaseline(-1 * (int)afScanRow[i]);
                fY = fY * 2.55;
                fY = fY * this.m_fHeatmapSliderScalingFactor;
                afScanRow[i] = (float)((float)fY / 4.0);
                if (afScanRow[i] < 0.0)
                {
                    afScanRow[i] = 0.0f;
                }
                else if (afScanRow[i] > 63.0f)
                {
                    afScanRow[i] = 63.0f;
                }
            }
        }
        private void PrepareData(CalvaTro.ContourData eTypeOfData)
        {
            // fit Circular Queue data to 3-d arrays
            float[] afScanRow = new float[BasicHeatmapIW.MAX_COLS];
            float[] afScanRow_mod = new float[BasicHeatmapIW.MAX_COLS];
            object[] objS = null;
            float[] afS = null;

            int iElem = 0; // elem = col in contour map; iElem = position inside samples array

            switch (eTypeOfData)
            {
                // Pushes 250 rows, each filled with 130, into the queue and then reads the queue
                // back in sample order.
                case CalvaTro.ContourData.InitialHeatMap:
                    // initialize input
                    for (int j = 0; j < 250; j++)
                    {
                        for (int i = 0; i < BasicHeatmapIW.MAX_COLS; i++)
                        {
                            afScanRow[i] = 130f;
                        }
                        CircQData.Add(afScanRow);
                    }
                    objS = CircQData.GetSamplesInOrder();

                    // set output framework
                    iElem = 0;
                    for (int j = 0; j < 250; j++)
                    {
                        afS = (float[])objS[j];
                        // Null slots are skipped, and iElem does not advance for them.
                        if (afS != null) // prevent reference null error
                        {
                            ScaleYDataF(ref afS, m_pesgo.PeData.Points);

                            for (int i = 0; i < BasicHeatmapIW.MAX_COLS; i++)
                            {
                                // Only cells inside the chart's Subsets by Points size are
                                // written, so the arrays fill row by row. With all rows present,
                                // cell (j, i) lands at j*Points+i; with Points 512, row 1 column 0
                                // is index 512.
                                if ((j >= 0) && (j < m_pesgo.PeData.Subsets) && (i >= 0) && (i < m_pesgo.PeData.Points)) // prevent inrange exceptions
                                {
                                    // X is the bin's frequency, Z holds the row number starting at
                                    // 1, and Y holds the scaled strength.
                                    MyXData[iElem] = (float)CalvaTro.Helpers.BinToHz_I(i, m_pesgo.PeData.Points, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
                                    MyZData[iElem] = (float)(j + 1); // +1, since j may be 0, but subset 0 will not be displayed, but also handled as an Annotation.. ok
                                    MyYData[iElem] = (float)afS[i];
                                    iElem++;
                                }
                            }
                        }
                    }
                    break;

                // Refreshes only MyYData; X and Z keep the values written by the last
                // InitialHeatMap pass.
                case CalvaTro.ContourData.AddNextSweep:

                    objS = CircQData.GetSamplesInOrder();
                    float[] afScanRow_tmp = new float[BasicHeatmapIW.MAX_COLS];

                    #region adjust 
                    int iSuggestedCols = 0;
                    CalvaTro.Helpers.SuggestedCountTargetCols(ref iSuggestedCols);
                    #endregion adjust 

                    // set output framework //eg. 512 / 8 = 64

                    iElem = 0;
                    for (int j = 0; j < 250; j++) 
                    {

                        #region test
                        afScanRow_tmp = (float[])objS[j];
                        if (afScanRow_tmp != null)
                        {
                            // Clone copies the float values, so scaling does not alter the rows
                            // stored in the queue.
                            afScanRow_mod = (float[])afScanRow_tmp.Clone();
                            #region scale for better viewing
                            ScaleYDataF(ref afScanRow_mod, CalvaTro.DataGlobals.PointsPerScan);

                            #endregion scale for better viewing

                            // iSuggestedCols comes from SuggestedCountTargetCols and is the width
                            // of each group of points reduced to one cell.
                            int[] aiScanRow = new int[iSuggestedCols];
                            int iSignalStrengthMax = 0;
                            // Stops before an incomplete trailing group. Example: PointsPerScan
                            // 1000 and groups of 8 run i = 0, 8, ..., 992, giving 125 cells per
                            // row.
                            for (int i = 0; i < CalvaTro.DataGlobals.PointsPerScan - (iSuggestedCols - 1); i += iSuggestedCols)
                            {

                                if ((j >= 0) && (j < m_pesgo.PeData.Subsets))
                                {

                                    for (int z = 0; z < iSuggestedCols; z++)
                                        aiScanRow[z] = (int)afScanRow_mod[i + z];

                                    #region get Maximum
                                    iSignalStrengthMax = CalvaTro.Helpers.ComputeMaximum(aiScanRow);
                                    #endregion get Maximum

                                    #region MyPlot
                                    MyYData[iElem] = (float)iSignalStrengthMax;

                                    iElem++;
                                    #endregion MyPlot

                                }
                            }
                        }


                        #endregion test
                    }
                    break;
            }
        }
        public void UpdateData(Pesgo pesgo, int iNElems, CalvaTro.ContourData eContourData)
        {
            // Nothing is done once the control is disposed.
            if (pesgo.IsDisposed)
            {
                return;
            }
            try
            {
                // A changed element count resets Points and rebuilds the chart, which also adds
                // 250 filler rows to the queue, before the requested data is prepared.
                if (iNElems != m_pesgo.PeData.Points)
                {
                    m_pesgo.PeData.Points = iNElems;
                    CreateChart(SpectrumType.FullSpectrum, CalvaTro.ContourData.InitialHeatMap);
                }
                // The three arrays are sent with m_nTotalPoints as the element count.
                PrepareData(eContourData);
                // update contour map
                Pridetix.ProEssentials.Api.PEvset(pesgo.PeSpecial.HObject, PEP_faXDATA, MyXData, m_nTotalPoints);
                // MyYData (strengths) goes to the Z property and MyZData (row numbers) to the Y
                // property, so the chart's Y axis is the scan row and Z is the color value.
                Pridetix.ProEssentials.Api.PEvset(pesgo.PeSpecial.HObject, PEP_faZDATA, MyYData, m_nTotalPoints);
                Pridetix.ProEssentials.Api.PEvset(pesgo.PeSpecial.HObject, PEP_faYDATA, MyZData, m_nTotalPoints);
            }
            catch (Exception ex)
            {
                // Failures are logged in red and not rethrown.
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
            }
        }

        public override void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
        {
            base.CreateChart(eSpectrumType, eTypeOfData);

            // Runs after base.CreateChart so that these settings override the base configuration.
            m_pesgo.PeGrid.Configure.AutoMinMaxPadding = 0;
            // Full spectrum and both heat-map types use the full perceived range, and RoiSpectrum
            // uses the ROI range; any other type keeps the base scaling.
            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case CalvaTro.SpectrumType.Heatmap_Realtime:
                case CalvaTro.SpectrumType.Heatmap_History:
                    // reset scaling to full specturm
                    pecommon.SetXScalingMode(ManualScaleControl.MinMax, CalvaTro.DataGlobals.PerceivedStartFrequency, CalvaTro.DataGlobals.PerceivedEndFrequency);
                    break;

                case SpectrumType.RoiSpectrum:
                    // reset scaling to small window
                    pecommon.SetXScalingMode(ManualScaleControl.MinMax, CalvaTro.DataGlobals.PerceivedRoiStartFrequency, CalvaTro.DataGlobals.PerceivedRoiEndFrequency);
                    break;
            }
            // Hz divided by 1e6 with one optional decimal, so 433920000 shows as "433.9 MHz".
            string strStart = "Start: " + String.Format("{0:#.#} MHz", CalvaTro.DataGlobals.PerceivedStartFrequency / 1000000.0);
            string strStop = "Stop: " + String.Format("{0:#.#} MHz", CalvaTro.DataGlobals.PerceivedEndFrequency / 1000000.0);
            m_pesgo.PeString.MultiBottomTitles[0] = strStart + "||" + strStop;
            m_pesgo.PeString.MultiBottomTitles[1] = " ";

            // Only for FullSpectrum: a one-row, six-column table placed top-right inside the axis.
            // Its first cell is a solid square in the same color as the table background, and the
            // first two columns are 0 and 25 wide.
            if (eSpectrumType == SpectrumType.FullSpectrum)
            {
                #region show frequency table, one line, top right inside the heatmap axis
                
            
                (m_pesgo.PeAnnotation.Table).Working = 0;
                (m_pesgo.PeAnnotation.Table).Rows = 1;
                (m_pesgo.PeAnnotation.Table).Columns = 6;
                #region define first cell as solid square
                
                (m_pesgo.PeAnnotation.Table).Type[0, 0] = LegendAnnotationType.SquareSolid;
                
                (m_pesgo.PeAnnotation.Table).Color[0, 0] = Color.FromArgb(73, 88, 108);
                
                (m_pesgo.PeAnnotation.Table).Text[0, 1] = "";
                #endregion
                
                (m_pesgo.PeAnnotation.Table).ColumnWidth[0] = 0;
                (m_pesgo.PeAnnotation.Table).ColumnWidth[1] = 25;

                (m_pesgo.PeAnnotation.Table).Show = true;
                (m_pesgo.PeAnnotation.Table).Location = SGraphTALocation.InsideAxis;
                (m_pesgo.PeAnnotation.Table).AxisLocation = SGraphTAAxisLocation.TopRight;
                (m_pesgo.PeAnnotation.Table).BackColor = Color.FromArgb(73, 88, 108);
                (m_pesgo.PeAnnotation.Table).Border = TABorder.SingleLine;
                
                #endregion
            }
            // Every call therefore reloads initial data and adds 250 filler rows to CircQData,
            // including calls from Recreate and from UpdateData when the element count changes.
            PrepareData(CalvaTro.ContourData.InitialHeatMap);


        }
    }
}
