/*
 * Places and clears markers, threshold lines, spans and text on ProEssentials charts by writing
 * entries into each chart's annotation arrays and then redrawing. An instance wraps either a Pesgo
 * or a Pego and leaves the other null, and most drawing methods touch only one of the two, so each
 * method needs an instance built with the matching constructor. Each feature owns a fixed slice of
 * the graph annotation indices: 1 to 2, 4 to 5 and 14 to 15 for threshold end points, 7 to 9 for
 * the region of interest, 100 upward for white-space spans, 300 upward for transmitters, 500
 * upward for hotspot markers, 700 upward for bar values, and 1000 and 1100 upward for lockout and
 * DTV ranges. A new feature must therefore pick unused indices. Clearing a slot means writing type
 * 0 and empty text, and most methods end with Refresh or a FastRedraw helper so the change shows.
 */
using System;
using Pridetix.ProEssentials;
using System.Collections;
using CalvaTro;
using System.Drawing;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    /// <summary>
    /// Holds no annotation data of its own apart from the hotspot counter; everything drawn lives
    /// in the chart passed to the constructor, so two instances on the same chart write to the same
    /// slots.
    /// </summary>
    public class Annotations
    {
        /// <summary>
        /// Scatter chart this instance draws on; null when the instance was built with a Pego.
        /// </summary>
        private Pesgo m_pesgo;
        /// <summary>
        /// Graph chart used by the alert-threshold, bar and grid-text methods; null when the
        /// instance was built with a Pesgo.
        /// </summary>
        private Pego m_pego;
        /// <summary>
        /// Static, so the next hotspot slot is shared by every instance and every chart: a marker
        /// drawn on one chart advances the position used on another. RemoveAllHotspotMarkers resets
        /// it to 0, and it wraps to 0 on reaching m_iMaxHotspotMarkers.
        /// </summary>
        static int m_iCount_MarkersCurrentlyInUse;
        /// <summary>
        /// Upper bound for the hotspot counter and for the slot range that starts at 500.
        /// </summary>
        private int m_iMaxHotspotMarkers = 100; //we do not have 100 markers ready to use for hotspot markers...
        /// <summary>
        /// Bounds the slot offset from 700 in DrawBarAnnotation and the slots cleared in
        /// RemoveAllBarAnnotations.
        /// </summary>
        private int m_iMaxBarAnnotations = 100; //we do not have 100 sets of 2 ready to use for bar annotations
        /// <summary>
        /// Number of start/end pairs cleared from slot 1000 in DrawLockoutRegions.
        /// </summary>
        const int MAX_LOCKOUT_RANGES = 100; //we do not want to have more than 100 lockout spans in FFM
        /// <summary>
        /// Number of start/end pairs cleared from slot 1100 in DrawLockoutRegions.
        /// </summary>
        const int MAX_DTV_CHANNELS = 100; //we do not have more than 100 DTV channels

        #region Constructor
        /// <summary>
        /// Binds to a scatter chart; only the methods that write through m_pesgo can be used on an
        /// instance built this way.
        /// </summary>
        public Annotations(Pesgo pesgo)
        {
            m_pesgo = pesgo;
            m_pego = null;
        }
        /// <summary>
        /// Binds to a graph chart; only the methods that write through m_pego, such as the alert
        /// threshold, bar annotation and grid text ones, can be used on an instance built this way.
        /// </summary>
        public Annotations(Pego pego)
        {
            m_pesgo = null;
            m_pego = pego;
        }

        #endregion Constructor

        #region Public Functions

        #region Scan Baselines
        #region IW1800ClientCode
        /// <summary>
        /// Marks DataGlobals.BaselineThreshold on the scatter chart with line annotation 0 and
        /// graph annotations 1 and 2, all in the same colour.
        /// </summary>
        public void DrawSubtractedBaseline()
        {
            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;
            m_pesgo.PeAnnotation.Line.YAxis[0] = DataGlobals.BaselineThreshold;
            m_pesgo.PeAnnotation.Line.YAxisType[0] = LineAnnotationType.ThinSolid;
            m_pesgo.PeAnnotation.Line.YAxisColor[0] = Color.FromArgb(198, 0, 0);
            m_pesgo.PeAnnotation.Line.YAxisText[0] = "               Subtracted Baseline";
            m_pesgo.PeAnnotation.Line.YAxisAxis[0] = 0;
            m_pesgo.PeAnnotation.Graph.Y[1] = DataGlobals.BaselineThreshold;
            // Puts the left point 1.5% of the manual X span inside the left edge: with ManualMinX
            // 100,000,000 and ManualMaxX 200,000,000 the span is 100,000,000, so X is 101,500,000.
            m_pesgo.PeAnnotation.Graph.X[1] = m_pesgo.PeGrid.Configure.ManualMinX + 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[1] = 20;
            m_pesgo.PeAnnotation.Graph.Color[1] = Color.FromArgb(198, 0, 0);
            m_pesgo.PeAnnotation.Graph.Text[1] = "";
            m_pesgo.PeAnnotation.Graph.Y[2] = DataGlobals.BaselineThreshold;
            // Mirrors the left point 1.5% inside the right edge, which gives 198,500,000 for the
            // same range.
            m_pesgo.PeAnnotation.Graph.X[2] = m_pesgo.PeGrid.Configure.ManualMaxX - 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
            m_pesgo.PeAnnotation.Graph.Type[2] = 20;
            // Refreshes the chart this instance holds so the new baseline appears at once.
            m_pesgo.PeAnnotation.Graph.Color[2] = Color.FromArgb(198, 0, 0); if (m_pesgo != null)
                m_pesgo.Refresh(); if (m_pego != null)
                m_pego.Refresh();
        }
        #endregion IW1800ClientCode

        #region Alert Noise Floor (Scout, IW-ST, Sleuth)
        /// <summary>
        /// Shows or hides the white-space threshold on the scatter chart, using line annotation 3
        /// and graph annotations 4 and 5.
        /// </summary>
        public void DrawWhitespaceThreshold(bool bShow) 
        {
            m_pesgo.PeAnnotation.Show = true;
            
            // Hiding parks all three slots at Y -150 with no line, type 0 and empty text, then
            // returns before the refresh at the end, so this branch does not redraw the chart.
            if (bShow == false)
            {
                m_pesgo.PeAnnotation.Line.YAxis[3] = -150;
                m_pesgo.PeAnnotation.Line.YAxisType[3] = LineAnnotationType.NoLine;
                m_pesgo.PeAnnotation.Line.YAxisColor[3] = Color.FromArgb(255, 255, 255);
                m_pesgo.PeAnnotation.Line.YAxisText[3] = "";
                m_pesgo.PeAnnotation.Line.YAxisAxis[3] = 0;
                m_pesgo.PeAnnotation.Graph.Y[4] = -150;
                m_pesgo.PeAnnotation.Graph.X[4] = 0;
                m_pesgo.PeAnnotation.Graph.Type[4] = 0;
                m_pesgo.PeAnnotation.Graph.Color[4] = Color.FromArgb(255, 255, 255);
                m_pesgo.PeAnnotation.Graph.Text[4] = "";
                m_pesgo.PeAnnotation.Graph.Y[5] = -150;
                m_pesgo.PeAnnotation.Graph.X[5] = 1;
                m_pesgo.PeAnnotation.Graph.Type[5] = 0;
                m_pesgo.PeAnnotation.Graph.Color[5] = Color.FromArgb(255, 255, 255);
                m_pesgo.PeAnnotation.Graph.Text[5] = "";
                return;
            }
            else
            {
                m_pesgo.PeFont.LineAnnotationTextSize = 110;
                m_pesgo.PeAnnotation.Line.YAxis[3] = DataGlobals.WhiteSpaceThreshold;
                m_pesgo.PeAnnotation.Line.YAxisType[3] = LineAnnotationType.ThinSolid;
                m_pesgo.PeAnnotation.Line.YAxisColor[3] = Color.FromArgb(255, 255, 255);
                m_pesgo.PeAnnotation.Line.YAxisText[3] = "               White Space Threshold";
                m_pesgo.PeAnnotation.Line.YAxisAxis[3] = 0;
                m_pesgo.PeAnnotation.Graph.Y[4] = DataGlobals.WhiteSpaceThreshold;
                // Uses the same 1.5% inset as DrawSubtractedBaseline, so both points sit just
                // inside the manual X range.
                m_pesgo.PeAnnotation.Graph.X[4] = m_pesgo.PeGrid.Configure.ManualMinX + 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
                m_pesgo.PeAnnotation.Graph.Type[4] = 0;
                m_pesgo.PeAnnotation.Graph.Color[4] = Color.FromArgb(255, 255, 255);
                m_pesgo.PeAnnotation.Graph.Text[4] = "";
                m_pesgo.PeAnnotation.Graph.Y[5] = DataGlobals.WhiteSpaceThreshold;
                m_pesgo.PeAnnotation.Graph.X[5] = m_pesgo.PeGrid.Configure.ManualMaxX - 0.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
                m_pesgo.PeAnnotation.Graph.Type[5] = 0;
                m_pesgo.PeAnnotation.Graph.Color[5] = Color.FromArgb(255,255,255);
                m_pesgo.PeAnnotation.Graph.Text[5] = "";
            }
            if (m_pesgo != null)
                m_pesgo.Refresh(); 
            if (m_pego != null)
                m_pego.Refresh();
        }

        /// <summary>
        /// Draws the alert threshold on the Pego chart with line annotation 13 and graph
        /// annotations 14 and 15; HideAlertThresholdForMonitoredFrequencies clears these same
        /// slots.
        /// </summary>
        public void DrawAlertThresholdForMonitoredFrequencies()
        {
            int iAlertThreshold = DataGlobals.AlertThresholdForMonitoredFrequencies;
            
            // For Scout alone, the stored value is passed through
            // Helpers.SignalStrength_DbmToRaw_Baseline_Generic with arguments 0 and 100 before
            // use; every other app uses DataGlobals.AlertThresholdForMonitoredFrequencies as it
            // stands.
            if (DataGlobals.ThisApp == WhichAppIsRunning.Scout)
                iAlertThreshold = Helpers.SignalStrength_DbmToRaw_Baseline_Generic(DataGlobals.AlertThresholdForMonitoredFrequencies, 0, 100);

            m_pego.PeAnnotation.Show = true;
            m_pego.PeFont.LineAnnotationTextSize = 110;
            m_pego.PeAnnotation.Line.YAxis[13] = iAlertThreshold;
            m_pego.PeAnnotation.Line.YAxisType[13] = LineAnnotationType.ThinSolid;
            m_pego.PeAnnotation.Line.YAxisColor[13] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Line.YAxisText[13] = "               Alert Threshold";
            m_pego.PeAnnotation.Line.YAxisAxis[13] = 0;
            m_pego.PeAnnotation.Graph.Y[14] = iAlertThreshold;
            // The two graph points sit at fixed X values 1 and 10 instead of following the axis
            // range, unlike the scatter-chart thresholds.
            m_pego.PeAnnotation.Graph.X[14] = 1;
            m_pego.PeAnnotation.Graph.Type[14] = 0;
            m_pego.PeAnnotation.Graph.Color[14] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[14] = "";
            m_pego.PeAnnotation.Graph.Y[15] = iAlertThreshold;
            m_pego.PeAnnotation.Graph.X[15] = 10;
            m_pego.PeAnnotation.Graph.Type[15] = 0;
            m_pego.PeAnnotation.Graph.Color[15] = Color.FromArgb(255, 0, 0); 
            m_pego.PeAnnotation.Graph.Text[15] = "";
            
            if (m_pesgo != null)
                m_pesgo.Refresh(); 
            
            if (m_pego != null)
                m_pego.Refresh();
        }

        /// <summary>
        /// Undoes the alert threshold by zeroing slots 13, 14 and 15, setting NoLine and type 0 and
        /// clearing their text; Show stays true so the chart's other annotations remain visible.
        /// </summary>
        public void HideAlertThresholdForMonitoredFrequencies()
        {
            m_pego.PeAnnotation.Show = true;
            m_pego.PeFont.LineAnnotationTextSize = 110;
            m_pego.PeAnnotation.Line.YAxis[13] = 0;
            m_pego.PeAnnotation.Line.YAxisType[13] = LineAnnotationType.NoLine;
            m_pego.PeAnnotation.Line.YAxisColor[13] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Line.YAxisText[13] = "";
            m_pego.PeAnnotation.Line.YAxisAxis[13] = 0;
            m_pego.PeAnnotation.Graph.Y[14] = 0;
            m_pego.PeAnnotation.Graph.X[14] = 0;
            m_pego.PeAnnotation.Graph.Type[14] = 0;
            m_pego.PeAnnotation.Graph.Color[14] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[14] = "";
            m_pego.PeAnnotation.Graph.Y[15] = 0;
            m_pego.PeAnnotation.Graph.X[15] = 0;
            m_pego.PeAnnotation.Graph.Type[15] = 0;
            m_pego.PeAnnotation.Graph.Color[15] = Color.FromArgb(255, 0, 0);
            m_pego.PeAnnotation.Graph.Text[15] = "";

            if (m_pesgo != null)
                m_pesgo.Refresh();

            if (m_pego != null)
                m_pego.Refresh();
        }
        #endregion Alert Noise Floor (Scout, IW-ST, Sleuth)
        #endregion Scan Baselines

        #region Hotspot Markers and Markers for TV Stations

        /// <summary>
        /// Clears the hotspot slots that start at 500 and resets the shared counter, so the next
        /// marker goes into slot 500 again.
        /// </summary>
        public void RemoveAllHotspotMarkers()
        {
            int iStartLocationOfHotspotMarkersInAnnotationArray = 500;//let the first 500 annotations be used for other items, i.e. transmitter list
            // With m_iMaxHotspotMarkers at 100 the bound is 599 and the loop excludes it, so slots
            // 500 through 598 are cleared.
            int iTotalsteps = iStartLocationOfHotspotMarkersInAnnotationArray + m_iMaxHotspotMarkers - 1;
            int i = iStartLocationOfHotspotMarkersInAnnotationArray;
            for (; i < iTotalsteps; i++)
            {
                m_pesgo.PeAnnotation.Graph.Y[i] = 0;
                m_pesgo.PeAnnotation.Graph.X[i] = 0;
                m_pesgo.PeAnnotation.Graph.Type[i] = 0;
                m_pesgo.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30);
                m_pesgo.PeAnnotation.Graph.Text[i] = "";

            }

            // Resetting the static counter affects every instance, not only this chart.
            m_iCount_MarkersCurrentlyInUse = 0;

            if (m_pesgo != null)
                FastRedraw(m_pesgo);

            if (m_pego != null)
                FastRedraw(m_pego);
        }
        /// <summary>
        /// Writes one hotspot marker with a frequency and level label into the next slot from 500
        /// and advances the shared counter. Markers cycle, so once the range is used up the oldest
        /// slot is overwritten.
        /// </summary>
        public void DrawHotspotMarker(double dXPos, double dYPos)
        {
            string strYDisp = "";
            string strXDisp = "";
            string strHS = "";
            long lTempX = 0;
            double dTempVal;
            const int iStartLocationOfHotspotMarkersInAnnotationArray = 500; //let the first 500 annotations be used for other items, i.e. transmitter list
            int i;

            // The slot is 500 plus the counter and wraps to 500 if it reaches 599. With the
            // counter at 99 the slot would be 599, so slot 500 is written instead, and the
            // increment below then wraps the counter to 0.
            i = iStartLocationOfHotspotMarkersInAnnotationArray + m_iCount_MarkersCurrentlyInUse;
            if (i >= (iStartLocationOfHotspotMarkersInAnnotationArray + m_iMaxHotspotMarkers - 1))
                i = iStartLocationOfHotspotMarkersInAnnotationArray;

            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;

            lTempX = (long)dXPos;
            // Non-negative Y is converted through Helpers.SignalStrength_RawToDbm_IW1800 before
            // display, while negative Y is shown as it stands. The "#" format rounds to a whole
            // number, so -87.6 prints as -88 dBm, and a value of exactly 0 prints as " dBm" with
            // no digits.
            if (dYPos >= 0)
            {
                dTempVal = Helpers.SignalStrength_RawToDbm_IW1800((float)dYPos);
                strYDisp = string.Format("{0:#} dBm", dTempVal);
            }
            else
                strYDisp = string.Format("{0:#} dBm", dYPos);

            // X is truncated to a whole long and divided by 1,000,000, so 98,765,432.9 becomes
            // 98.765 MHz with the "#.###" format and the label reads [98.765 MHz, -88 dBm].
            strXDisp = string.Format("{0:#.###} MHz", (double)(lTempX / 1000000.0));

            strHS = "[" + strXDisp + ", " + strYDisp + "]";
            m_pesgo.PeAnnotation.Graph.Y[i] = dYPos;
            m_pesgo.PeAnnotation.Graph.X[i] = dXPos;
            m_pesgo.PeAnnotation.Graph.Type[i] = 16;
            m_pesgo.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30);
            m_pesgo.PeAnnotation.Graph.Text[i] = strHS;
            // The counter advances after the write and wraps to 0 at m_iMaxHotspotMarkers, which
            // keeps it between 0 and 99.
            m_iCount_MarkersCurrentlyInUse++;
            if (m_iCount_MarkersCurrentlyInUse >= m_iMaxHotspotMarkers)
                m_iCount_MarkersCurrentlyInUse = 0;

            if (m_pesgo != null)
                FastRedraw(m_pesgo);


            if (m_pego != null)
                FastRedraw(m_pego);
        }
        /// <summary>
        /// Variant of DrawHotspotMarker that always converts Y through
        /// Helpers.SignalStrength_RawToDbm_Sleuth, prints the frequency with one decimal and the
        /// level with up to two, and drops the brackets. It shares the same slot range and static
        /// counter, so mixing both variants on one chart fills a single cycle.
        /// </summary>
        public void SleuthDrawHotspotMarker(double dXPos, double dYPos)
        {
            string strYDisp = "";
            string strXDisp = "";
            string strHS = "";
            long lTempX = 0;
            const int iStartLocationOfHotspotMarkersInAnnotationArray = 500; //let the first 500 annotations be used for other items, i.e. transmitter list
            int i;

            i = iStartLocationOfHotspotMarkersInAnnotationArray + m_iCount_MarkersCurrentlyInUse;
            if (i >= (iStartLocationOfHotspotMarkersInAnnotationArray + m_iMaxHotspotMarkers - 1))
                i = iStartLocationOfHotspotMarkersInAnnotationArray;

            m_pesgo.PeAnnotation.Show = true;
            m_pesgo.PeFont.LineAnnotationTextSize = 110;

            lTempX = (long)dXPos;
            // With X at 98,765,432 the "#.#" format gives 98.8 MHz, and the full label reads, for
            // example, "98.8 MHz,   -72.35 dBm".
            strXDisp = string.Format("{0:#.#} MHz", (double)(lTempX / 1000000.0));
            strYDisp = string.Format("{0:#.##} dBm", Helpers.SignalStrength_RawToDbm_Sleuth((float)dYPos));

            strHS = strXDisp + ",   " + strYDisp; 
            m_pesgo.PeAnnotation.Graph.Y[i] = dYPos;
            m_pesgo.PeAnnotation.Graph.X[i] = dXPos;
            m_pesgo.PeAnnotation.Graph.Type[i] = 16;
            m_pesgo.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30);
            m_pesgo.PeAnnotation.Graph.Text[i] = strHS;
            m_iCount_MarkersCurrentlyInUse++;
            if (m_iCount_MarkersCurrentlyInUse >= m_iMaxHotspotMarkers)
                m_iCount_MarkersCurrentlyInUse = 0;

            if (m_pesgo != null)
                FastRedraw(m_pesgo);


            if (m_pego != null)
                FastRedraw(m_pego);
        }
        #endregion Hotspot Markers and Markers for TV Stations

        #region Markers for Transmitters Plotted in FFM
        /// <summary>
        /// Places or hides the marker for one transmitter in slot 300 plus its index, so
        /// transmitter 5 uses slot 305. The colour is orange unless DataGlobals.OurIMDStrictness is
        /// known, in which case IWIntermodTrace.GetStrictnessColor supplies it.
        /// </summary>
        public void DrawTransmitterHotspot(int iWhichTransmitter, double dXPos, double dYPos, bool bShow)
        {
            int i = 300 + iWhichTransmitter; //let the markers for transmitters start at 300
            Color ourColor;
            ourColor = new Color();
            ourColor = Color.FromArgb(225, 162, 30); //orange
            m_pesgo.PeAnnotation.Show = true;
            // The text size belongs to the chart's PeFont and stays at 20 until another method
            // sets it, for example to the 110 used by the threshold methods.
            m_pesgo.PeFont.LineAnnotationTextSize = 20;
            long lTempX = (long)dXPos;
            double dVal = Helpers.SignalStrength_RawToDbm_IW1800((float)dYPos);
            string strVal = Convert.ToString(dVal);
            // The label is the frequency in MHz with up to ten decimals, so 98,765,432 gives
            // 98.765432 MHz; when DataGlobals.NoTextHotSpot is set, the label is blanked.
            string strYDisp = string.Format("{0:#.##########} MHz", (double)(lTempX / 1000000.0));
            string strHS = strYDisp;
            

            if (DataGlobals.NoTextHotSpot)
                strHS = "";

            if(DataGlobals.OurIMDStrictness != IntermodStrictness.Unknown)
                ourColor = IWIntermodTrace.GetStrictnessColor(DataGlobals.OurIMDStrictness);

            // Both branches write position, colour and text and differ only in type, so a hidden
            // transmitter keeps its data in the slot and a later call with bShow true shows it
            // again.
            if (bShow == false)
            {
                m_pesgo.PeAnnotation.Graph.Y[i] = dYPos;
                m_pesgo.PeAnnotation.Graph.X[i] = dXPos;
                m_pesgo.PeAnnotation.Graph.Type[i] = 0; //none
                m_pesgo.PeAnnotation.Graph.Color[i] = ourColor;
                m_pesgo.PeAnnotation.Graph.Text[i] = strHS;
            }
            else
            {
                m_pesgo.PeAnnotation.Graph.Y[i] = dYPos;
                m_pesgo.PeAnnotation.Graph.X[i] = dXPos;
                m_pesgo.PeAnnotation.Graph.Type[i] = 16; //square
                m_pesgo.PeAnnotation.Graph.Color[i] = ourColor;
                m_pesgo.PeAnnotation.Graph.Text[i] = strHS;
            }

            if (m_pesgo != null)
                FastRedraw(m_pesgo);

            if (m_pego != null)
                FastRedraw(m_pego);
        }
        #endregion Markers for Transmitters Plotted in FFM

        #region White Space Spans
        /// <summary>
        /// Rebuilds the white-space span markers from slot 100: every pair is cleared first, then
        /// each WhiteSpaceRegion gets a start slot and an end slot. The method does not redraw, so
        /// the result appears at the chart's next redraw.
        /// </summary>
        public void DrawWhiteSpaceSpans(ArrayList arrWhiteSpaceRegions, bool bShow)
        {
            // Any exception, including a failed cast of a list item, is caught and ignored,
            // leaving the slots written so far in place.
            try
            {
                int i = 100; //white space spans start at 100 in the annotation array
                int k;
                WhiteSpaceRegion whiteSpaceRegion;
                
                //clear the white space span array
                m_pesgo.PeAnnotation.Show = true;
                m_pesgo.PeFont.LineAnnotationTextSize = 110;
                k = i;
                // Clears 100 pairs, slots 100 through 299, whatever was drawn before, so spans
                // from an earlier call never survive into this one.
                for (int j = 0; j < 100; j++)
                {
                    m_pesgo.PeAnnotation.Graph.X[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Y[k] = DataGlobals.WhiteSpaceThreshold;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.FromArgb(0, 0, 120);
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    m_pesgo.PeAnnotation.Graph.X[k] = 1;
                    m_pesgo.PeAnnotation.Graph.Y[k] = DataGlobals.WhiteSpaceThreshold;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;

                }

                // A null list or bShow false leaves everything cleared, and that is how spans are
                // hidden.
                if (arrWhiteSpaceRegions == null)
                    return;

                if (bShow == false)
                    return;
                        
                k = i;
                // Region n takes slot 100 + 2n for its start and 101 + 2n for its end, so the
                // second region uses 102 and 103.
                foreach (object o in arrWhiteSpaceRegions)
                {
                    whiteSpaceRegion = (WhiteSpaceRegion)o;
                    m_pesgo.PeAnnotation.Graph.X[k] = whiteSpaceRegion.StartFreqHz;
                    m_pesgo.PeAnnotation.Graph.Y[k] = DataGlobals.WhiteSpaceThreshold;
                    // With DataGlobals.ShowWhiteSpaces off, the positions are still written but
                    // with type 0, so nothing is drawn.
                    if (DataGlobals.ShowWhiteSpaces)
                        m_pesgo.PeAnnotation.Graph.Type[k] = 43; //RightGreenTriangle
                    else
                        m_pesgo.PeAnnotation.Graph.Type[k] = 0;

                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.FromArgb(255, 255, 255);
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    m_pesgo.PeAnnotation.Graph.X[k] = whiteSpaceRegion.EndFreqHz;
                    m_pesgo.PeAnnotation.Graph.Y[k] = DataGlobals.WhiteSpaceThreshold;
                    if(DataGlobals.ShowWhiteSpaces)
                        m_pesgo.PeAnnotation.Graph.Type[k] = 45; //LeftGreenTriangle
                    else
                        m_pesgo.PeAnnotation.Graph.Type[k] = 0; 

                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion White Space Spans

        #region Lockout Ranges
        /// <summary>
        /// Clears and redraws the lockout ranges from slot 1000 and the DTV lockout channels from
        /// slot 1100, both taken from DataGlobals lists and drawn at one height derived from the
        /// chart. It does not redraw, and exceptions are caught and ignored.
        /// </summary>
        public void DrawLockoutRegions(bool bShow)
        {
            try
            {
                int i = 1000; //lockout ranges start at 1000 in the annotation array
                int k, j;
                LockoutRange lockoutRange;
                DTVChannel dtvchannel;

                m_pesgo.PeAnnotation.Show = true;
                m_pesgo.PeFont.LineAnnotationTextSize = 110;
                // The default height is 5 above ManualMinY, so a ManualMinY of -200 gives -195.
                double dYPos = m_pesgo.PeGrid.Configure.ManualMinY + 5; //get us off the -200 axis
                float fMinVal = 9999;
                int m = 0;
                // Trace 0 is scanned over PointsPerScan points to find its lowest value. This
                // assumes the chart holds at least that many points.
                for (j = 0; j < DataGlobals.PointsPerScan; j++)
                {
                    //                           trace #
                    if (m_pesgo.PeData.Y[0, j] < fMinVal)
                        fMinVal = m_pesgo.PeData.Y[0, j];
                }
                
                // The trace minimum replaces the default only when it lies strictly between -130
                // and -30: a minimum of -95 gives height -95, while -140 or -20 keeps -195.
                if ((fMinVal < -30) && (fMinVal > -130))
                    dYPos = fMinVal; //we want the red lines not to be below the signal min value
        
                //Clear out vertical RED lines
                k = i;
                // Every pair is reset to type 0 at the new height before any range is drawn, so
                // ranges removed from the list disappear.
                for (m = 0; m < MAX_LOCKOUT_RANGES; m++)
                {
                    m_pesgo.PeAnnotation.Graph.X[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;   
                    m_pesgo.PeAnnotation.Graph.Type[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.FromArgb(0, 0, 120);
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    m_pesgo.PeAnnotation.Graph.X[k] = 1;
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    
                }
                
                //Clear out Horizontal Green lines
                k = 1100; //DTV lockout channels start at 1100 in the annotation array
                for (m = 0; m < MAX_DTV_CHANNELS; m++)
                {

                    m_pesgo.PeAnnotation.Graph.X[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;   
                    m_pesgo.PeAnnotation.Graph.Type[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.FromArgb(0, 0, 120);
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    m_pesgo.PeAnnotation.Graph.X[k] = 1;
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    
                }
                // With bShow false the method stops after clearing, which hides every range.
                if (bShow == false)
                    return;
           
                k = i;
                // Range n uses slots 1000 + 2n and 1001 + 2n. MHz values are scaled by 1,000,000
                // through Helpers.ConvertDecimalToLongUsingScalingFactor, the same scale the
                // hotspot labels divide out to print MHz.
                foreach (object o in DataGlobals.LockoutRanges)
                {
                    lockoutRange = (LockoutRange)o;
                    m_pesgo.PeAnnotation.Graph.X[k] = Helpers.ConvertDecimalToLongUsingScalingFactor(lockoutRange.StartFreqMHz, 1000000);
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 89;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.FromArgb(255, 0, 0);
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    m_pesgo.PeAnnotation.Graph.X[k] = Helpers.ConvertDecimalToLongUsingScalingFactor(lockoutRange.EndFreqMHz, 1000000);
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 45;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                }
                k = 1100; //DTV lockout channels start at 1100 in the annotation array
                
                // DTV channels fill pairs from slot 1100 in the same way, with the same types and
                // colours as the lockout ranges.
                foreach (object o in DataGlobals.DTVLockoutChannels)
                {
                    dtvchannel = (DTVChannel)o;
                    m_pesgo.PeAnnotation.Graph.X[k] = Helpers.ConvertDecimalToLongUsingScalingFactor(dtvchannel.StartFreqMHz, 1000000);
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 89;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.FromArgb(255, 0, 0);
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                    m_pesgo.PeAnnotation.Graph.X[k] = Helpers.ConvertDecimalToLongUsingScalingFactor(dtvchannel.EndFreqMHz, 1000000);
                    m_pesgo.PeAnnotation.Graph.Y[k] = dYPos;
                    m_pesgo.PeAnnotation.Graph.Type[k] = 45;
                    m_pesgo.PeAnnotation.Graph.Color[k] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[k] = "";
                    k++;
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion Lockout Ranges

        #region Region of Interest (DF, FFM, USPM-IW)
        /// <summary>
        /// Copies the zoom rectangle of pesgSrc onto pesgDst as annotations 7, 8 and 9: slot 7 at
        /// the top-left corner (MinX, MaxY), slot 8 at the bottom-right corner (MaxX, MinY) and
        /// slot 9 at the top-left again carrying strTitle. Nothing happens if either chart is null,
        /// and exceptions are ignored.
        /// </summary>
        public void DrawROI(Pridetix.ProEssentials.Pesgo pesgSrc, Pridetix.ProEssentials.Pesgo pesgDst, bool bShow, string strTitle)
        {
            if (pesgDst != null && pesgSrc != null)
            {
                try
                {
                    pesgDst.PeAnnotation.Show = true;
                    pesgDst.PeAnnotation.Graph.Color[7] = Color.Yellow;
                    pesgDst.PeAnnotation.Graph.Color[8] = Color.Yellow;
                    pesgDst.PeAnnotation.Graph.Color[9] = Color.Yellow;
                    
                    pesgDst.PeAnnotation.Graph.X[7] = pesgSrc.PeGrid.Zoom.MinX;
                    pesgDst.PeAnnotation.Graph.Y[7] = pesgSrc.PeGrid.Zoom.MaxY;
                    // With bShow false the coordinates are still updated but the type is 0, which
                    // hides that corner.
                    if (bShow)
                        pesgDst.PeAnnotation.Graph.Type[7] = Convert.ToInt32(GraphAnnotationType.TopLeft);
                    else
                        pesgDst.PeAnnotation.Graph.Type[7] = 0;

                    pesgDst.PeAnnotation.Graph.X[8] = pesgSrc.PeGrid.Zoom.MaxX;
                    pesgDst.PeAnnotation.Graph.Y[8] = pesgSrc.PeGrid.Zoom.MinY;
                    if (bShow)
                        pesgDst.PeAnnotation.Graph.Type[8] = Convert.ToInt32(GraphAnnotationType.BottomRight);
                    else
                        pesgDst.PeAnnotation.Graph.Type[8] = 0;

                    pesgDst.PeAnnotation.Graph.X[9] = pesgSrc.PeGrid.Zoom.MinX;
                    pesgDst.PeAnnotation.Graph.Y[9] = pesgSrc.PeGrid.Zoom.MaxY;
                    if (bShow)
                        pesgDst.PeAnnotation.Graph.Type[9] = Convert.ToInt32(GraphAnnotationType.RoundRectMedium);
                    else
                        pesgDst.PeAnnotation.Graph.Type[9] = 0;

                    pesgDst.PeAnnotation.Graph.Text[9] = strTitle;

                    // Only the destination chart is redrawn, through FastRedrawEx.
                    FastRedrawEx(pesgDst);
                }
                catch (System.Exception)
                {
                }
            }
        }
        #endregion Region of Interest (DF, FFM, USPM-IW)

        #region Bar Annotations (HPM-IW)
        /// <summary>
        /// Clears the bar value labels from slot 700 on the Pego chart; with m_iMaxBarAnnotations
        /// at 100 the bound of 799 is excluded, so slots 700 through 798 are reset.
        /// </summary>
        public void RemoveAllBarAnnotations()
        {
            int iStartLocationOfBarAnnotationsInArray = 700; //let pairs of annotations from 700-900 be used for HPM-DCED
            int iTotalsteps = iStartLocationOfBarAnnotationsInArray + m_iMaxBarAnnotations - 1;
            int i = iStartLocationOfBarAnnotationsInArray;
            for (; i < iTotalsteps; i++)
            {
                m_pego.PeAnnotation.Graph.Y[i] = 0;
                m_pego.PeAnnotation.Graph.X[i] = 0;
                m_pego.PeAnnotation.Graph.Type[i] = 0;
                m_pego.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30);
                m_pego.PeAnnotation.Graph.Text[i] = "";

            }


            if (m_pesgo != null) FastRedraw(m_pesgo); if (m_pego != null) FastRedraw(m_pego);
        }
        /// <summary>
        /// Writes one dBm label above a bar on the Pego chart in slot 700 plus the bar's X
        /// position, so bar 4 uses slot 704.
        /// </summary>
        public void DrawBarAnnotation(int iXPos, int iYPos, bool bShow)
        {
            int iStartLocationOfBarAnnotationsInArray = 700; //let pairs of annotations from 700-900 be used for HDP-DCED
            int i;
            int signal_dBm;
            string strDisplay;

            i = iStartLocationOfBarAnnotationsInArray + iXPos;
            // Slots at or past 799 fall back to 700, so an iXPos of 99 or more shares slot 700
            // with bar 0.
            if (i >= (iStartLocationOfBarAnnotationsInArray + m_iMaxBarAnnotations - 1))
                i = iStartLocationOfBarAnnotationsInArray;


            m_pego.PeAnnotation.Show = true;
            m_pego.PeFont.LineAnnotationTextSize = 20;
            // The helper result is cast to int, which drops the decimals, and "###" prints it
            // without padding, for example -72 dBm.
            signal_dBm = (int)Helpers.SignalStrength_RawToDbm_IW1800(iYPos);
            strDisplay = string.Format("{0:###} dBm", signal_dBm);
            m_pego.PeAnnotation.Graph.Y[i] = 0;
            m_pego.PeAnnotation.Graph.X[i] = 0;
            m_pego.PeAnnotation.Graph.Type[i] = 0; //none
            m_pego.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30); //orange
            m_pego.PeAnnotation.Graph.Text[i] = "";

            // The label sits one unit right of iXPos and 10 units above iYPos, so bar 4 at height
            // 50 puts it at (5, 60).
            m_pego.PeAnnotation.Graph.Y[i] = iYPos + 10; //+10 to center, half way between the 2
            m_pego.PeAnnotation.Graph.X[i] = iXPos + 1;
            m_pego.PeAnnotation.Graph.Type[i] = 0; //none
            m_pego.PeAnnotation.Graph.Color[i] = Color.FromArgb(225, 162, 30); //orange
            m_pego.PeAnnotation.Graph.Text[i] = strDisplay;

            // Only the Pego chart is refreshed, and through plain Refresh instead of FastRedraw.
            if (m_pego != null)
                m_pego.Refresh();
        }
        #endregion Bar Annotations (HPM-IW)

        #region Grid Coordinates (Scout, IW-ST, Sleuth)
        /// <summary>
        /// Writes strText into cell (0, 1) of table annotation 0 in white and draws that table. If
        /// both charts were set the scatter chart would take precedence, but each constructor sets
        /// only one.
        /// </summary>
        public void UpdateGridCoordinates(string strText)
        {
            if (m_pesgo != null)
            {
                // Working is set to 0 before the cell writes, and DrawTable(0) then draws that
                // same table.
                m_pesgo.PeAnnotation.Table.Working = 0;
                m_pesgo.PeAnnotation.Table.Color[0, 1] = System.Drawing.Color.White;
                m_pesgo.PeAnnotation.Table.Text[0, 1] = strText;
                m_pesgo.PeFunction.DrawTable(0);
            }
            else
                if (m_pego != null)
                {
                    m_pego.PeAnnotation.Table.Working = 0;
                    m_pego.PeAnnotation.Table.Color[0, 1] = System.Drawing.Color.White;
                    m_pego.PeAnnotation.Table.Text[0, 1] = strText;
                    m_pego.PeFunction.DrawTable(0);
                }

            if (m_pesgo != null)
                m_pesgo.Refresh(); if (m_pego != null)
                m_pego.Refresh();
        }
        #endregion Grid Coordinates (Scout, IW-ST, Sleuth)
        
        #region Utilities and Charts Redraw
        /// <summary>
        /// Redraws a Pesgo after annotation changes: it skips disposed controls, calls
        /// PartialResetImage over points 0 to PeData.Points, invalidates the control, then
        /// reinitializes. Failures are logged in red through
        /// frmLogText.CrossThreadMethod_LogTextEvent instead of being thrown.
        /// </summary>
        public void FastRedraw(Pesgo pesgo)
        {
            if (pesgo.IsDisposed)
                return;
            
            try
            {
                pesgo.PeFunction.PartialResetImage(0, pesgo.PeData.Points);
                pesgo.Invalidate();
                pesgo.PeFunction.Reinitialize();
            }
            catch (Exception e) { CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, e.Message.ToString()); }
        }
        /// <summary>
        /// Same steps as the Pesgo overload, for a Pego chart.
        /// </summary>
        public void FastRedraw(Pego pego)
        {
            if (pego.IsDisposed)
                return;

            try
            {
                pego.PeFunction.PartialResetImage(0, pego.PeData.Points);
                pego.Invalidate();
                pego.PeFunction.Reinitialize();
            }
            catch (Exception e) { CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, e.Message.ToString()); }
        }

        /// <summary>
        /// Runs one ReinitializeResetImage call and then Invalidate, so Windows Forms paints the
        /// control on its next paint pass; errors are logged like FastRedraw.
        /// </summary>
        public void FastRedrawEx(Pesgo pesgo)
        {
            if (pesgo.IsDisposed)
                return;
            
            try
            {
                pesgo.PeFunction.ReinitializeResetImage();
                pesgo.Invalidate();
            }
            catch (Exception e) { CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, e.Message.ToString()); }
        }
        /// <summary>
        /// Pego overload of FastRedrawEx; it calls Refresh instead of Invalidate, so the control
        /// repaints immediately instead of on the next paint pass.
        /// </summary>
        public void FastRedrawEx(Pego pego)
        {
            if (pego.IsDisposed)
                return;

            try
            {
                pego.PeFunction.ReinitializeResetImage();
                pego.Refresh();
            }
            catch (Exception e) { CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, e.Message.ToString()); }
        }
        #endregion Utilities and Charts Redraw
        #endregion Public Functions
    }
}
