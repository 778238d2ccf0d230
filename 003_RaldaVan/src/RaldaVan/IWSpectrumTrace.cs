/*
 * Drives a spectrum chart control (m_pesgo) that plots scanned frequency buckets as several
 * subsets, and overlays transmitter markers and other annotations on it. CreateChart builds the
 * chart for one SpectrumType and sizes it to a bucket count. UpdateTraces or UpdateChart_Current
 * then feed each scan, and RescaleYAxis replays the stored traces when the Y scaling changes.
 * Subset 0 holds the live scan and subset 1 a running peak hold, which is kept in DataGlobals
 * arrays indexed by bucket. UpdateChart_ChannelAssignments_FromFreqSet and
 * UpdateChart_HidePreviousAnnotations share a static transmitter count, so a later hide pass
 * clears every annotation slot an earlier draw used.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using Pridetix.ProEssentials;
using Pridetix.GSGraphics;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Adds spectrum-specific chart building, trace feeding and annotation handling on top of
    /// BasicTracesIW, which supplies m_pesgo, pecommon, the scaling properties and the base chart
    /// setup.
    /// </summary>
    public class IWSpectrumTrace : BasicTracesIW
    {
        /// <summary>
        /// Property identifiers passed to Api.PEvset to replace all X values (and, below, all Y
        /// values) of every subset in one call, as a flat array of Subsets * Points floats.
        /// </summary>
        private const int VSET_XDATA = 2135;
        private const int VSET_YDATA = 2140;

        /// <summary>
        /// Least number of transmitter hotspot slots UpdateChart_HidePreviousAnnotations clears,
        /// even when fewer transmitters were drawn last time.
        /// </summary>
        int m_MAX_TRANSMITTER_ANNOTATIONS = 200;
        /// <summary>
        /// X values of every subset from the last UpdateTraces call, flattened as subset * Points +
        /// point; RescaleYAxis reuses them only while their length still matches Subsets * Points.
        /// </summary>
        private float [] MyXData_Saved;
        /// <summary>
        /// Static, so it is shared by all instances: the number of transmitters drawn by the last
        /// UpdateChart_ChannelAssignments_FromFreqSet call, reset to 0 once those annotations are
        /// hidden.
        /// </summary>
        private static int m_iCount_PreviousTransmitters;

        // --------------------------------------------------------------------------
        public IWSpectrumTrace(Pridetix.ProEssentials.Pesgo pesgo, string strTitle, string strSubTitle)
            : base (pesgo, strTitle, strSubTitle, PeCommon.DefaultFontSize.Medium)
        {
        // Empty
        }

        // --------------------------------------------------------------------------
        public virtual void Recreate(SpectrumType eSpectrumType, InitialProperties props)
        {
            // Handle title and subtitle
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                // The literal "<empty>" (in any letter case) means "keep the current value", so
                // only other strings replace the title, subtitle and axis labels.
                this.m_strTitle = props.PropChartTitle;
            }
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.m_strSubTitle = props.PropChartSubtitle;
            }

            // Handle axis labels
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.XAxisLabel = props.PropXAxisLabel;
            }
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                this.YAxisLabel = props.PropYAxisLabel;
            }

            // Handle the data
            if (props.PropNDataPoints != -99)
            {
                // -99 is the "keep current" marker for the point and subset counts; any other
                // value, including 0, is applied before the chart is rebuilt.
                this.NDataPoints = props.PropNDataPoints;
            }
            if (props.PropNSubsets != -99)
            {
                this.NSubsets = props.PropNSubsets;
            }

            // Rebuilds the chart with whatever NDataPoints now holds, so a -99 point count
            // recreates it at its previous size.
            CreateChart(eSpectrumType, NDataPoints);
        }

        // --------------------------------------------------------------------------
        public bool UpdateChart_ForTestingOnly()
        {
            // Each of the three values is 50 plus a sine swing of ±30 plus up to 15 of random
            // noise, so it stays within 20 to 95; e.g. m_nSinCounter 20 gives sin(1.5) ≈ 0.997, so
            // about 79.9 plus noise.
            float[] fSinWaves  = new float[3];
        	fSinWaves[0] = (float)(50.0 +  (Math.Sin(m_nSinCounter*0.075)) * 30.0 +   Rand_Num.NextDouble()  * 15.0);
        	fSinWaves[1] = (float)(50.0 +  (Math.Sin(m_nSinCounter*0.075)) * 30.0 +   Rand_Num.NextDouble()  * 15.0);
        	fSinWaves[2] = (float)(50.0 +  (Math.Sin(m_nSinCounter*0.075)) * 30.0 +   Rand_Num.NextDouble()  * 15.0);

        	float	fValue;
        	fValue = (float)m_nRealTimeCounter;
            // Writes one point per call into subsets 0 to 2 at the position m_nRealTimeCounter,
            // using that position as its X; the chart needs at least 3 subsets and 100 points for
            // these indexes.
            m_pesgo.PeData.X[0,m_nRealTimeCounter] = fValue;
            m_pesgo.PeData.Y[0,m_nRealTimeCounter] = fSinWaves[0];
            m_pesgo.PeData.X[1,m_nRealTimeCounter] = fValue;
            m_pesgo.PeData.Y[1,m_nRealTimeCounter] = fSinWaves[1];
            m_pesgo.PeData.X[2,m_nRealTimeCounter] = fValue;
            m_pesgo.PeData.Y[2,m_nRealTimeCounter] = fSinWaves[2];

            // X-axis line annotation 6 is moved to the point just written, marking where the sweep
            // currently is.
            m_pesgo.PeAnnotation.Line.XAxis[6] = fValue;
            m_pesgo.PeAnnotation.Line.XAxisType[6] = Pridetix.ProEssentials.Enums.LineAnnotationType.MediumSolid;
            m_pesgo.PeAnnotation.Line.XAxisColor[6] = Color.FromArgb(0, 0, 198);

        	// The write position wraps from 99 back to 0, so the test data cycles over the first
        	// 100 points.
        	m_nRealTimeCounter++;
            if(m_nRealTimeCounter == 100)
        		m_nRealTimeCounter = 0;

            // The sine phase counter restarts at 1 after passing 30000, which keeps the product
            // with 0.075 in a small range.
            m_nSinCounter++;
        	if(m_nSinCounter > 30000)
        		m_nSinCounter = 1;

            return true;
        }

        // --------------------------------------------------------------------------
        public bool UpdateChart_RemoveChannelAssignments()
        {
            // Both guards return false without touching the chart: a disposed control, or a
            // spectrum type other than white spectrum or intermod transmitters.
            if (m_pesgo.IsDisposed == true)
            {
                return false;
            }

            if (TypeOfSpectrum != SpectrumType.WhiteSpectrum && TypeOfSpectrum != SpectrumType.IntermodTransmitters)
            {
                return false;
            }

            try
            {
                // Resets every point of subset 1 to X = -1 at the baseline level; since the
                // current point count is passed, HideTrace does not rebuild the chart here.
                UpdateChart_HideTrace(m_pesgo.PeData.Points, 1, DataGlobals.ScanBaselineValue_dBm);

                // Hides hotspots 0 to 99, calling DrawTransmitterHotspot once directly and once
                // through UpdateTransmitterAnnotation for each index.
                for (int ii=0; ii<100; ii++)
                {
                    Annotations My_Annotations = new Annotations(m_pesgo);
                    My_Annotations.DrawTransmitterHotspot(ii, 0, 0, false);
                    UpdateTransmitterAnnotation(ii, 0, 0, false);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged in red to the log window and reported as false rather than
                // thrown.
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
                return false;	// ------------->
            }
            return true;       
        }

        // --------------------------------------------------------------------------
        public void UpdateChart_HidePreviousAnnotations()
        {
            // Slot bases for the two annotation ranges: each transmitter uses two graph
            // annotations from 700 upward (as drawn by UpdateChart_ChannelAssignments_FromFreqSet)
            // and one from 300 upward.
            int X_OFFSET_INDEX = 700;
            int Y_OFFSET_INDEX = 300;

            try
            {
    	        // At least 200 hotspot annotations are in use, but more if there
    	        // are more than *that* many transmitters in the inventory.
                int iCount = Math.Max(m_iCount_PreviousTransmitters, m_MAX_TRANSMITTER_ANNOTATIONS);
                // With iCount 200, the loop clears graph annotations 700 to 1099 and 300 to 499
                // and hides hotspots 0 to 199.
                for (int ii = 0; ii < iCount; ii++)
                {
                    // Hotspot i is hidden first, then its graph annotations are blanked by setting
                    // type 0, black colour and empty text at position 0,0.
                    UpdateTransmitterAnnotation(ii, 0, 0, false); // Only hides top portion of hotspot (non-label portion)

                    // Clears slot 700 + 2i, the first of the pair the frequency-set drawing places
                    // for transmitter i.
                    m_pesgo.PeAnnotation.Graph.X[X_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Y[X_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Type[X_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[X_OFFSET_INDEX] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[X_OFFSET_INDEX] = "";

                    // Clears slot 300 + i, which advances by one per transmitter while the
                    // 700-based index advances by two.
                    m_pesgo.PeAnnotation.Graph.Y[Y_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.X[Y_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Type[Y_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[Y_OFFSET_INDEX] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[Y_OFFSET_INDEX] = "";
                    X_OFFSET_INDEX++;

                    m_pesgo.PeAnnotation.Graph.X[X_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Y[X_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Type[X_OFFSET_INDEX] = 0;
                    m_pesgo.PeAnnotation.Graph.Color[X_OFFSET_INDEX] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[X_OFFSET_INDEX] = "";
                    X_OFFSET_INDEX++;
                    Y_OFFSET_INDEX++;
                }

                // Once the count is back to 0, the next call clears only the minimum of 200 slots
                // unless more are drawn first.
                m_iCount_PreviousTransmitters = 0;

                // Also blanks Y-axis line annotation 3 and graph annotations 4 and 5; any
                // exception anywhere in this method is swallowed silently.
                m_pesgo.PeAnnotation.Line.YAxis[3] = 0;
                m_pesgo.PeAnnotation.Line.YAxisType[3] = Pridetix.ProEssentials.Enums.LineAnnotationType.NoLine;
                m_pesgo.PeAnnotation.Line.YAxisColor[3] = Color.Black;
                m_pesgo.PeAnnotation.Line.YAxisAxis[3] = 0;

                m_pesgo.PeAnnotation.Graph.Y[4] = 0;
                m_pesgo.PeAnnotation.Graph.X[4] = 0;
                m_pesgo.PeAnnotation.Graph.Type[4] = 0;
                m_pesgo.PeAnnotation.Graph.Color[4] = Color.Black;
                m_pesgo.PeAnnotation.Graph.Text[4] = "";

                m_pesgo.PeAnnotation.Graph.Y[5] = 0;
                m_pesgo.PeAnnotation.Graph.X[5] = 0;
                m_pesgo.PeAnnotation.Graph.Type[5] = 0;
                m_pesgo.PeAnnotation.Graph.Color[5] = Color.Black;
                m_pesgo.PeAnnotation.Graph.Text[5] = "";
            }
            catch (Exception)
            {
                // Empty
            }


        }

        // --------------------------------------------------------------------------
        public bool UpdateChart_ChannelAssignments_FromFreqSet(ArrayList aoFreqSet)
        {
            // The count is stored before the disposed and spectrum-type checks, so a later hide
            // pass covers these slots even when this call returns false.
            int NArrayCount             = aoFreqSet.Count;
            m_iCount_PreviousTransmitters   = NArrayCount;
            long [] dFrequencies        = new long[NArrayCount];
            int X_OFFSET_INDEX          = 700;
            bool bIsSpectrumthere       = false;

            try
            {
                if (m_pesgo.IsDisposed == true)
                {
                    bIsSpectrumthere = false;
                    return bIsSpectrumthere;    // ------------->
                }

                if (TypeOfSpectrum != SpectrumType.WhiteSpectrum && TypeOfSpectrum != SpectrumType.IntermodTransmitters)
                {
                    bIsSpectrumthere = false;
                    return bIsSpectrumthere;    // ------------->
                }

                // First grab just the Frequencies from the_arrayList
                int iFreq = 0;
                // Each element is cast to SmartFreq; an element of another type throws, which is
                // logged below and makes the method return false.
                foreach (SmartFreq oLockoutFreq in aoFreqSet)
                {
                    dFrequencies[iFreq++] = oLockoutFreq.m_i64FreqHz;
                }

                // Reference: RaldaVan.Annotations.DrawTransmitterHotspot()
                Color FrequencyHighlight = Color.White;
                // For each frequency i, slots 700 + 2i and 701 + 2i are used; e.g. 3 frequencies
                // fill slots 700 to 705 and hotspots 0 to 2.
                for (int ii = 0; ii < NArrayCount; ii++)
                {
                    // Bottom marker: type 38 in white at the frequency, placed at the manual Y
                    // minimum.
                    m_pesgo.PeAnnotation.Graph.X[X_OFFSET_INDEX] = (float)dFrequencies[ii];
                    m_pesgo.PeAnnotation.Graph.Y[X_OFFSET_INDEX] = m_pesgo.PeGrid.Configure.ManualMinY;
                    m_pesgo.PeAnnotation.Graph.Type[X_OFFSET_INDEX] = 38;
                    m_pesgo.PeAnnotation.Graph.Color[X_OFFSET_INDEX] = FrequencyHighlight;
                    m_pesgo.PeAnnotation.Graph.Text[X_OFFSET_INDEX] = "";
                    X_OFFSET_INDEX++;

                    // Top marker: type 45 in black at the same frequency, 5 units below the manual
                    // Y maximum; the hotspot below uses the same height.
                    m_pesgo.PeAnnotation.Graph.X[X_OFFSET_INDEX] = (float)dFrequencies[ii];
                    m_pesgo.PeAnnotation.Graph.Y[X_OFFSET_INDEX] = (m_pesgo.PeGrid.Configure.ManualMaxY - 5);
                    m_pesgo.PeAnnotation.Graph.Type[X_OFFSET_INDEX] = 45;
                    m_pesgo.PeAnnotation.Graph.Color[X_OFFSET_INDEX] = Color.Black;
                    m_pesgo.PeAnnotation.Graph.Text[X_OFFSET_INDEX] = "";
                    X_OFFSET_INDEX++;

                    // This test reads m_eSpectrumType, while the guard above reads TypeOfSpectrum;
                    // the hotspot is drawn only when this field is one of the two types.
                    if (m_eSpectrumType == SpectrumType.IntermodTransmitters || m_eSpectrumType == SpectrumType.WhiteSpectrum)
                    {
                        UpdateTransmitterAnnotation(ii, dFrequencies[ii], (m_pesgo.PeGrid.Configure.ManualMaxY - 5), true);
                    }
                }
                // True only when every frequency was drawn without an exception.
                bIsSpectrumthere = true;
            }
            catch (Exception ex)
            {
                // Failures, including the SmartFreq cast, are logged in red and turned into a
                // false result.
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
                bIsSpectrumthere = false;
            }
            return bIsSpectrumthere;
        }


        // --------------------------------------------------------------------------
        public bool UpdateChart_Current(int iNBuckets, double [] adScannedFrequencies, int [] aiBestVals)
        {
            try
            {
                if (m_pesgo.IsDisposed == true)
                {
                    return false;		// ------------->
                }

                // Auto scaling lets the chart choose the Y range; otherwise MinYCoordinate and
                // MaxYCoordinate fix it.
                if (this.UseAutoScaling == true)
                {
                    this.pecommon.SetYScalingMode(ManualScaleControl.None, this.MinYCoordinate, this.MaxYCoordinate);
                }
                else
                {
                    this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, this.MinYCoordinate, this.MaxYCoordinate);
                }

                // Blanks subset 0 first; if iNBuckets differs from the current point count,
                // HideTrace rebuilds the chart at the new size before the loop writes into it.
                UpdateChart_HideTrace(iNBuckets, 0, DataGlobals.ScanBaselineValue_dBm);
                for (int l=0; l<iNBuckets; l++)
                {
                    // Both arrays must hold at least iNBuckets entries; the values are written
                    // point by point rather than in one PEvset call as UpdateTraces does.
                    m_pesgo.PeData.X[0, l] = (float) adScannedFrequencies[l];
                    m_pesgo.PeData.Y[0, l] = aiBestVals[l];
                }
            }
            catch (Exception ex)
            {
                // This also catches the ArgumentException that HideTrace throws after logging its
                // own error.
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
                return false;	// ------------->
            }

            return true;
        }


        // --------------------------------------------------------------------------
        public bool UpdateChart_HideTrace(int iNBuckets, int iWhichSubset, float fBaseline_dBm)
        {
            try
            {
                // A bucket count that differs from the chart's point count triggers a full rebuild
                // through CreateChart, which resets axes, annotations and plot methods.
                if (iNBuckets != m_pesgo.PeData.Points)
                {
                    CreateChart_I(this.TypeOfSpectrum, true, iNBuckets);
                }

                // Every point of the chosen subset gets X = -1 and the baseline Y, the same pair
                // used elsewhere in this class to make a trace invisible.
                for (int ii = 0; ii < m_pesgo.PeData.Points; ii++)
                {
                    m_pesgo.PeData.X[iWhichSubset, ii] = -1.0f;
                    m_pesgo.PeData.Y[iWhichSubset, ii] = (float)fBaseline_dBm;
                }
            }
            catch (Exception ex)
            {
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
                // Unlike the other update methods, this logs the error and then throws an
                // ArgumentException, so callers must catch it.
                throw new System.ArgumentException("*** ERROR: UpdateChart_HideTrace: Internal error");
            }
            return true;
        }

        // --------------------------------------------------------------------------
        public void RescaleYAxis()
        {
            // Flat buffers in subset-major order: the value for subset s and point p sits at s *
            // Points + p, so with 500 points, subset 1 point 3 is index 503.
            float[] fYData = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];

            float[] fXData = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
            for (int ijk = 0; ijk < m_pesgo.PeData.Subsets; ijk++)
            {
                for (int ll = 0; ll < m_pesgo.PeData.Points; ll++)
                {
                    // Starts from the values the chart already holds, so subset 0 and any subset
                    // above 1 are sent back unchanged.
                    fXData[ijk * m_pesgo.PeData.Points + ll] = (float)m_pesgo.PeData.X[ijk, ll];
                    fYData[ijk * m_pesgo.PeData.Points + ll] = (float)m_pesgo.PeData.Y[ijk, ll];
                }

                for (int l = 0; l < m_pesgo.PeData.Points; l++)
                {
                    // Only subset 1 is rebuilt here, for full and ROI spectra; for other spectrum
                    // types it also keeps its copied values.
                    switch (ijk)
                    {
                        case 0:
                            // The "real-time" trace is used to draw the current real-time spectrum.
                            // This trace is constantly changing and should NOT be rescaled automatically.
                            // Doing so would cause confusion to the end-user.
                            break;

                        case 1:
                            // The full and ROI branches differ only in which visibility flag and
                            // which peak-hold array they read.
                            switch (TypeOfSpectrum)
                            {
                                case SpectrumType.FullSpectrum:
                                    if (DataGlobals.FULL_IsMaximaTraceVisible == false)
                                    {
                                        // The stored data is now irrelevant, because we don't want to display it.
                                        // For now, we ***must*** redraw this subset, because the trace isn't
                                        // visible, the data is now irrelevant. So, rather than re-perform the rendering
                                        // of the PreviousX,PreviousY data, we need to change it to invisible data ... since
                                        // the "recalcY" event needs some data to work with.
                                        fXData[ijk * m_pesgo.PeData.Points + l] = -1;
                                        fYData[ijk * m_pesgo.PeData.Points + l] = (float)DataGlobals.ScanBaselineValue_dBm;
                                    }
                                    else
                                    {
                                        // Tell the ProEssentials engine what the same, original trace data was when
                                        // it was initially rendered. Getting the data is pretty easy ... we
                                        // will query back to the ProEssentials graphic component control to
                                        // obtain the X-Coordinate ... Since we didn't change the X-Axis when
                                        // rescaling the Y-Axis ... the X-Axis should *still* have the proper values.
                                        if (this.MyXData_Saved != null && this.MyXData_Saved.Length == m_pesgo.PeData.Subsets * m_pesgo.PeData.Points)
                                        {
                                            // Takes X from the last UpdateTraces call; if the
                                            // point count has changed since then, the saved
                                            // values are not used.
                                            fXData[ijk * m_pesgo.PeData.Points + l] = (float) this.MyXData_Saved[ijk * m_pesgo.PeData.Points + l];
                                        }
                                        else
                                        {
                                            // With no matching saved X, the point gets X = -1,
                                            // which keeps it off the plotted frequency range while
                                            // its Y still comes from the peak hold.
                                            fXData[ijk * m_pesgo.PeData.Points + l] = -1;
                                        }

                                        // The peak-hold array is indexed by point and must have at
                                        // least Points entries.
                                        fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.PeakHoldSignalStrengths[l];
                                    }
                                    break;

                                case SpectrumType.RoiSpectrum:
                                    if (DataGlobals.ROI_IsMaximaTraceVisible == false)
                                    {
                                        // The stored data is now irrelevant, because we don't want to display it.
                                        // For now, we ***must*** redraw this subset, because the trace isn't
                                        // visible, the data is now irrelevant. So, rather than re-perform the rendering
                                        // of the PreviousX,PreviousY data, we need to change it to invisible data ... since
                                        // the "recalcY" event needs some data to work with.
                                        fXData[ijk * m_pesgo.PeData.Points + l] = -1;
                                        fYData[ijk * m_pesgo.PeData.Points + l] = (float)DataGlobals.ScanBaselineValue_dBm;
                                    }
                                    else
                                    {
                                        // Tell the ProEssentials engine what the same, original trace data was when
                                        // it was initially rendered. Getting the data is pretty easy ... we
                                        // will query back to the ProEssentials graphic component control to
                                        // obtain the X-Coordinate ... Since we didn't change the X-Axis when
                                        // rescaling the Y-Axis ... the X-Axis should *still* have the proper values.
                                        if (this.MyXData_Saved != null && this.MyXData_Saved.Length == m_pesgo.PeData.Subsets * m_pesgo.PeData.Points)
                                        {
                                            fXData[ijk * m_pesgo.PeData.Points + l] = (float) this.MyXData_Saved[ijk * m_pesgo.PeData.Points + l];
                                        }
                                        else
                                        {
                                            fXData[ijk * m_pesgo.PeData.Points + l] = -1;
                                        }

                                        // ROI peak values come from their own array, kept separate
                                        // from the full-spectrum one by UpdateTraces.
                                        fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.RoiPeakHoldSignalStrengths[l];
                                    }
                                    break;
                            }

                            // Leaves the outer switch for subset 1; cases with no match simply
                            // fall through with no change.
                            break;
                    }
                }
            }

            // The scaling mode is set before the buffers are pushed, so the chart recalculates the
            // Y axis against the replayed data.
            if (this.UseAutoScaling == true)
            {
                this.pecommon.SetYScalingMode(ManualScaleControl.None, this.MinYCoordinate, this.MaxYCoordinate);
            }
            else
            {
                this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, this.MinYCoordinate, this.MaxYCoordinate);
            }

            // Resupply the X (frequency) data to the graph engine so it can perform the necessary calculations
            // Code reference #398.
            Api.PEvset(m_pesgo.PeSpecial.HObject, VSET_XDATA, fXData, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points); // sets all the X data

            // Resupply the Y (signal strength) data to the graph engine so it can perform the necessary calculations
            // Code reference #399.
            Api.PEvset(m_pesgo.PeSpecial.HObject, VSET_YDATA, fYData, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points); // sets all the Y data

			return;
        }

        // --------------------------------------------------------------------------
        public bool UpdateTraces(int iNBuckets, double [] adCurrentFreqsHz, int [] aiCurrentVals)
        {
            double xx;
            double range;
            double delta;

            // Span of the current scan, from the first bucket to bucket iNBuckets - 1; iNBuckets
            // must be at least 1 and within the array.
            delta = adCurrentFreqsHz[iNBuckets - 1] - adCurrentFreqsHz[0];
            range = delta;

            // The peak trace is shifted right by 1/500 of the span; e.g. a scan from 100 MHz to
            // 600 MHz gives xx = 1 MHz.
            xx = range / 500.0;

            // The buffers are sized from the chart as it is now, and are reallocated below if a
            // new acquisition session rebuilds the chart.
            float [] fXData = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
            float [] fYData = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
            MyXData_Saved   = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];

            try
            {
                // The buffers above are allocated even when the control is disposed and the method
                // returns false here.
                if (m_pesgo.IsDisposed == true)
                {
                    return false;		// ------------->
                }

                if (this.UseAutoScaling == true)
                {
                    this.pecommon.SetYScalingMode(ManualScaleControl.None, this.MinYCoordinate, this.MaxYCoordinate);
                }
                else
                {
                    this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, this.MinYCoordinate, this.MaxYCoordinate);
                }

                // At the start of a new session the chart is rebuilt for iNBuckets points, and
                // every subset is primed with the scan frequencies at baseline level and pushed
                // before the flag is cleared.
                if (NewDaqSession == true)
                {
                    CreateChart_I(this.TypeOfSpectrum, true, iNBuckets);
                    fXData          = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
                    fYData          = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
                    MyXData_Saved   = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];

                    // Uses the new point count, which equals iNBuckets after the rebuild, so
                    // adCurrentFreqsHz must hold that many entries.
                    for (int ijk=0; ijk<m_pesgo.PeData.Subsets; ijk++)
                    {
                        for (int l=0; l<m_pesgo.PeData.Points; l++)
                        {
                            fXData[ijk * m_pesgo.PeData.Points + l] = (float)adCurrentFreqsHz[l];
                            fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.ScanBaselineValue_dBm;
                        }
                    }

                    // This first push gives the chart a full data set before the real values are
                    // computed below.
                    Api.PEvset(m_pesgo.PeSpecial.HObject, VSET_XDATA, fXData, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points); // sets all the X data
                    Api.PEvset(m_pesgo.PeSpecial.HObject, VSET_YDATA, fYData, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points); // sets all the Y data
                    NewDaqSession = false;
                }

                // Every slot starts as X = 0 at baseline, so subsets other than 0 and 1 are sent
                // in that state.
                for (int ii=0; ii<m_pesgo.PeData.Subsets; ii++)
                {
                    for (int l=0; l<m_pesgo.PeData.Points; l++)
                    {
                        fXData[ii * m_pesgo.PeData.Points + l] = 0;
                        fYData[ii * m_pesgo.PeData.Points + l] = DataGlobals.ScanBaselineValue_dBm;
                    }
                }

                // Subset 0 gets the live scan; subset 1 gets the peak hold, updated point by point
                // as the running maximum of all scans.
                for (int ijk=0; ijk<m_pesgo.PeData.Subsets; ijk++)
                {
                    for (int l=0; l<m_pesgo.PeData.Points; l++)
                    {
                        switch (ijk)
                        {
                            case 0:
                                // The "real-time" trace is used to draw the current real-time spectrum.
                                fXData[ijk * m_pesgo.PeData.Points + l] = (float) adCurrentFreqsHz[l];
                                MyXData_Saved[ijk * m_pesgo.PeData.Points + l] = (float) adCurrentFreqsHz[l];
                                fYData[ijk * m_pesgo.PeData.Points + l] = aiCurrentVals[l];
                                break;

                            case 1:
                                switch (TypeOfSpectrum)
                                {
                                    case SpectrumType.FullSpectrum:
                                        // The peak-hold array lives in DataGlobals and persists
                                        // across calls, so each bucket keeps the highest value
                                        // seen until that array is reset.
                                        if (aiCurrentVals[l] > DataGlobals.PeakHoldSignalStrengths[l])
                                        {
                                            DataGlobals.PeakHoldSignalStrengths[l] = aiCurrentVals[l];
                                        }

                                        // The X offset is stored in MyXData_Saved as well, so
                                        // RescaleYAxis can later redraw the peak trace at the same
                                        // shifted positions.
                                        fXData[ijk * m_pesgo.PeData.Points + l] = (float) (adCurrentFreqsHz[l] + xx);
                                        MyXData_Saved[ijk * m_pesgo.PeData.Points + l] = (float) (adCurrentFreqsHz[l] + xx);
                                        fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.PeakHoldSignalStrengths[l];
                                        break;

                                    case SpectrumType.RoiSpectrum:
                                        if (aiCurrentVals[l] > DataGlobals.RoiPeakHoldSignalStrengths[l])
                                        {
                                            DataGlobals.RoiPeakHoldSignalStrengths[l] = aiCurrentVals[l];
                                        }

                                        fXData[ijk * m_pesgo.PeData.Points + l] = (float) (adCurrentFreqsHz[l] + xx);
                                        MyXData_Saved[ijk * m_pesgo.PeData.Points + l] = (float) (adCurrentFreqsHz[l] + xx);
                                        fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.RoiPeakHoldSignalStrengths[l];
                                        break;

                                    case SpectrumType.FavoriteFrequencies:
                                    default:
                                        // Any other spectrum type returns false at the first
                                        // subset-1 point, before PEvset is called, so none of this
                                        // call's data reaches the chart.
                                        return false;	// -------------------->
                                }

                                // The peak hold has already been updated above, so hiding the
                                // trace only blanks what is sent and keeps the stored maxima.
                                switch (TypeOfSpectrum)
                                {
                                    case SpectrumType.FullSpectrum:
                                        if (DataGlobals.FULL_IsMaximaTraceVisible == false)
                                        {
                                            fXData[ijk * m_pesgo.PeData.Points + l] = -1;
                                            fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.ScanBaselineValue_dBm;
                                        }
                                        break;

                                    case SpectrumType.RoiSpectrum:
                                        if (DataGlobals.ROI_IsMaximaTraceVisible == false)
                                        {
                                            fXData[ijk * m_pesgo.PeData.Points + l] = -1;
                                            fYData[ijk * m_pesgo.PeData.Points + l] = DataGlobals.ScanBaselineValue_dBm;
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                }

                // Supply the X (frequency) data to the graph engine so it can perform the necessary calculations
                // Code reference #398.
                Api.PEvset(m_pesgo.PeSpecial.HObject, VSET_XDATA, fXData, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points); // sets all the X data

                // Supply the Y (signal strength) data to the graph engine so it can perform the necessary calculations
                // Code reference #399.
                Api.PEvset(m_pesgo.PeSpecial.HObject, VSET_YDATA, fYData, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points); // sets all the Y data

            }
            catch (Exception ex)
            {
                // Logged in red and reported as false; the chart keeps whatever data was pushed
                // before the failure.
                frmLogText.CrossThreadMethod_LogTextEvent(Color.Red, ex.Message.ToString());
                return false;
            }

            // Reaching this point means both PEvset calls were made.
            return true;
        }

        // --------------------------------------------------------------------------
        public void UpdateSubtractedBaselineAnnotation()
        {
            // Each annotation method creates a new Annotations helper over the same chart and
            // delegates the drawing to it.
            Annotations MyAnnotations = new Annotations(m_pesgo);
            MyAnnotations.DrawSubtractedBaseline();
        }

        // --------------------------------------------------------------------------
        public void UpdateWhitespaceThresholdAnnotation(bool bShow)
        {
            // bShow is passed through, so the same call both draws and hides the threshold.
            Annotations MyAnnotations = new Annotations(m_pesgo);
            MyAnnotations.DrawWhitespaceThreshold(bShow);
        }

        // --------------------------------------------------------------------------
        public void RemoveRegionOfInterest()
        {
            // Draws the region of interest in its hidden state, with empty text, then sets
            // RemoveRoiAnnotation.
            Annotations MyAnnotations = new Annotations(m_pesgo);
            MyAnnotations.DrawROI(m_pesgo, m_pesgo, false, "");
            // The flag is only set here; this class never reads or clears it.
            this.RemoveRoiAnnotation = true;
        }

        // --------------------------------------------------------------------------
        public void UpdateTransmitterAnnotation(int  iWhichTransmitter, double  dXPos, double  dYPos, bool  bShow)
        {
            // Hotspot slots are addressed by transmitter index; dXPos and dYPos are ignored
            // visually when bShow is false and callers pass 0, 0.
            Annotations MyAnnotations = new Annotations(m_pesgo);
            MyAnnotations.DrawTransmitterHotspot(iWhichTransmitter, dXPos, dYPos, bShow);
        }

        // --------------------------------------------------------------------------
        public void UpdateWhiteSpaceSpans(ArrayList arrWhiteSpaceRegions)
        {
            // Spans are drawn only on full and white spectra; for every other type the helper is
            // created and nothing is drawn.
            Annotations MyAnnotations = new Annotations(m_pesgo);

            switch (TypeOfSpectrum)
            {
                case SpectrumType.FullSpectrum:
                    MyAnnotations.DrawWhiteSpaceSpans(arrWhiteSpaceRegions, true);
                    break;

                case SpectrumType.WhiteSpectrum:
                    MyAnnotations.DrawWhiteSpaceSpans(arrWhiteSpaceRegions, true);
                    break;

                case SpectrumType.RoiSpectrum:
                case SpectrumType.FavoriteFrequencies:
                case SpectrumType.WhitespaceSpans:
                default:
                    return;	// ------------------------------------------>
            }
        }

        // --------------------------------------------------------------------------
        public void UpdateChart_LockoutRegions(bool bShow)
        {
            // After drawing or hiding the lockout regions the control is refreshed, so the change
            // appears without waiting for another data update.
            Annotations MyAnnotations = new Annotations(m_pesgo);
            MyAnnotations.DrawLockoutRegions(bShow);
            if (m_pesgo != null)
            {
                m_pesgo.Refresh();	// ------------------------->
            }
        }

        // --------------------------------------------------------------------------
        private void CreateChart_I(SpectrumType eSpectrumType, bool bIsNewDaqSession, int iNBuckets)
        {
            // bIsNewDaqSession is passed in but not used here; only the type and bucket count
            // reach CreateChart.
            CreateChart(eSpectrumType, iNBuckets);
        }

        // --------------------------------------------------------------------------
        public void CreateChart(SpectrumType eSpectrumType, int iNBuckets)
        {
            // NDataPoints is set before base.CreateChart, which builds the chart with that many
            // points.
            this.ThisChart = this;
            this.NDataPoints = iNBuckets;

            // The base class builds the chart first; everything below adjusts it for this spectrum
            // type.
            base.CreateChart(eSpectrumType);

            // Clearing uses the chart just built, so stale transmitter traces, hotspots and marker
            // slots from an earlier chart do not carry over.
            if (eSpectrumType == SpectrumType.WhiteSpectrum ||
					eSpectrumType == SpectrumType.IntermodTransmitters)
            {
				this.UpdateChart_RemoveChannelAssignments();
				this.UpdateChart_HidePreviousAnnotations();
			}

            // Whitespace spans are hidden on every rebuild; UpdateWhiteSpaceSpans draws them again
            // when needed.
            Annotations MyAnnotations = new Annotations(m_pesgo);
            MyAnnotations.DrawWhiteSpaceSpans(null, false);

            // The X range is fixed to the perceived scan range, or to the ROI range for ROI
            // spectra; favorite-frequency and whitespace-span charts keep their X setting.
            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                    this.pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
                    break;

                case SpectrumType.RoiSpectrum:
                    this.pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.PerceivedRoiStartFrequency, DataGlobals.PerceivedRoiEndFrequency);
                    break;

                case SpectrumType.WhiteSpectrum:
                case SpectrumType.IntermodTransmitters:
                    this.pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);
                    break;

                case SpectrumType.FavoriteFrequencies:
                case SpectrumType.WhitespaceSpans:
                    break;
            }

            // We ***MUST*** create these scales so they are available to X and Y axis labeling events; we cannot
            // use custom labeling for either axis without having these autoscale variables available ...
            this.pecommon.SetYScalingMode(ManualScaleControl.MinMax,-130, -30);

            // Redraws once with the fixed -130 to -30 range, then applies the real Y scaling mode.
            this.FastRedrawEx();
            if (this.UseAutoScaling == true)
            {
                this.pecommon.SetYScalingMode(ManualScaleControl.None, this.MinYCoordinate, this.MaxYCoordinate);
            }
            else
            {
                this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, this.MinYCoordinate, this.MaxYCoordinate);
            }

            // White and intermod charts give subsets 0 and 1 one axis each and overlap both axes,
            // with subset 1 drawn as a filled area.
            switch (eSpectrumType)
            {
                case SpectrumType.WhiteSpectrum:
                    this.m_pesgo.PeGrid.MultiAxesSubsets[0] = 1;
                    this.m_pesgo.PeGrid.MultiAxesSubsets[1] = 1;
                    this.m_pesgo.PeGrid.OverlapMultiAxes[0] = 2;

                    // First Axis - The Left Axis
                    this.m_pesgo.PeGrid.WorkingAxis = 0;
                    if (this.UseAutoScaling == true)
                    {
                        this.pecommon.SetYScalingMode(ManualScaleControl.None, this.MinYCoordinate, this.MaxYCoordinate);
                    }
                    else
                    {
                        this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, this.MinYCoordinate, this.MaxYCoordinate);
                    }

                    // Second Axis - The Right Axis
                    this.m_pesgo.PeGrid.WorkingAxis = 1;
                    // The right axis is fixed at 0 to 100 and its scale is hidden, so the area
                    // subset plots against it without showing numbers.
                    this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0, 100);
                    this.m_pesgo.PeGrid.Option.ShowYAxis = ShowAxis.Empty;

                    // To be able to see ALL traces, it's prudent to overlap them ... in one case only
                    // the "real-time" trace will be visible since it will be "above" the other traces; in another
                    // case the "real-time" trace will come up from the "bottom" of the graph (as opposed to being a
                    // level trace) which will cause confusion to the end-user. So we dynamically change the overlap
                    // modes as necessary.
                    this.m_pesgo.PeGrid.WorkingAxis = 0;
                    this.m_pesgo.PePlot.Methods[0] = SGraphPlottingMethods.Line;
                    this.m_pesgo.PePlot.Methods[1] = SGraphPlottingMethods.Area;
                    this.m_pesgo.PePlot.Methods[2] = SGraphPlottingMethods.Line;
                    break;

                case SpectrumType.IntermodTransmitters:
                    this.m_pesgo.PeGrid.MultiAxesSubsets[0] = 1;
                    this.m_pesgo.PeGrid.MultiAxesSubsets[1] = 1;
                    this.m_pesgo.PeGrid.OverlapMultiAxes[0] = 2;

                    // First Axis - The Left Axis
                    this.m_pesgo.PeGrid.WorkingAxis = 0;
                    // Intermod charts fix the left axis to -120 to -30 whatever the auto-scaling
                    // setting is.
                    this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, -120, -30);

                    // Second Axis - The Right Axis
                    this.m_pesgo.PeGrid.WorkingAxis = 1;
                    this.pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0, 100);
                    this.m_pesgo.PeGrid.Option.ShowYAxis = ShowAxis.Empty;

                    // To be able to see ALL traces, it's prudent to overlap them ... in one case only
                    // the "real-time" trace will be visible since it will be "above" the other traces; in another
                    // case the "real-time" trace will come up from the "bottom" of the graph (as opposed to being a
                    // level trace) which will cause confusion to the end-user. So we dynamically change the overlap
                    // modes as necessary.
                    this.m_pesgo.PeGrid.WorkingAxis = 0;
                    this.m_pesgo.PePlot.Methods[0] = SGraphPlottingMethods.Line;
                    this.m_pesgo.PePlot.Methods[1] = SGraphPlottingMethods.Area;
                    this.m_pesgo.PePlot.Methods[2] = SGraphPlottingMethods.Line;
                    break;

                case SpectrumType.FullSpectrum:
                case SpectrumType.RoiSpectrum:
                default:
                    // To be able to see ALL traces, it's prudent to overlap them ... in one case only
                    // the "real-time" trace will be visible since it will be "above" the other traces; in another
                    // case the "real-time" trace will come up from the "bottom" of the graph (as opposed to being a
                    // level trace) which will cause confusion to the end-user. So we dynamically change the overlap
                    // modes as necessary.
                    this.m_pesgo.PePlot.Methods[0] = SGraphPlottingMethods.Line;
                    // Full, ROI and any other types draw subsets 0 to 2 as plain lines on one
                    // axis.
                    this.m_pesgo.PePlot.Methods[1] = SGraphPlottingMethods.Line;
                    this.m_pesgo.PePlot.Methods[2] = SGraphPlottingMethods.Line;
                    break;
            }

			// Legend line types are set for four subsets, one more than the plot methods above.
			m_pesgo.PeLegend.SubsetLineTypes[0] = LineType.ExtraThinSolid;
			m_pesgo.PeLegend.SubsetLineTypes[1] = LineType.ExtraThinSolid;
			m_pesgo.PeLegend.SubsetLineTypes[2] = LineType.ExtraThinSolid;
			m_pesgo.PeLegend.SubsetLineTypes[3] = LineType.ExtraThinSolid;

			String sStartXTitle = "";
			String sEndXTitle = "";
			switch (eSpectrumType)
			{
				case SpectrumType.FullSpectrum:
				case SpectrumType.WhiteSpectrum:
				case SpectrumType.IntermodTransmitters:
					// Frequencies in Hz are shown in MHz with at most one decimal, e.g. 470000000
					// becomes "Start: 470 MHz".
					sStartXTitle = "Start: " + String.Format("{0:#.#} MHz", DataGlobals.PerceivedStartFrequency / 1000000.0);
					sEndXTitle = "Stop: " + String.Format("{0:#.#} MHz", DataGlobals.PerceivedEndFrequency / 1000000.0);
					break;

				case SpectrumType.RoiSpectrum:
					sStartXTitle = "Start: " + String.Format("{0:#.#} MHz", DataGlobals.PerceivedRoiStartFrequency / 1000000.0);
					sEndXTitle = "Stop: " + String.Format("{0:#.#} MHz", DataGlobals.PerceivedRoiEndFrequency / 1000000.0);
					break;
			}
			// The two labels are joined with "||"; for favorite-frequency and whitespace-span
			// charts both are empty, so only the separator is set.
			m_pesgo.PeString.MultiBottomTitles[0] = sStartXTitle + "||" + sEndXTitle;
			m_pesgo.PeString.MultiBottomTitles[1] = " ";

			m_pesgo.PeGrid.WorkingAxis = 0;
			// Custom grid numbers are switched on for both axes while axis 0 is the working axis.
			m_pesgo.PeGrid.Option.CustomGridNumbersY = true;
            m_pesgo.PeGrid.Option.CustomGridNumbersX = true;

			// Cursor prompting is turned off for every type, and white and intermod charts also
			// lose zoom.
			this.pecommon.SetCursorPrompting (false, CursorPromptLocation.Right);
            if (eSpectrumType == SpectrumType.WhiteSpectrum ||
                    eSpectrumType == SpectrumType.IntermodTransmitters)
			{
				this.pecommon.SetUserInterfaceAllow (PeCommon.ZoomMode.AllowNone);
			}

            switch (eSpectrumType)
            {
                case SpectrumType.FullSpectrum:
                case SpectrumType.RoiSpectrum:
                case SpectrumType.WhiteSpectrum:
                case SpectrumType.IntermodTransmitters:

					// Set up non-removable annotation table for Zoom graph
					m_pesgo.PeAnnotation.Table.Working = 0;			// 0-11
					// One row and six columns; only the first cell gets a solid square and the
					// second an empty text, and the first column has width 0.
					m_pesgo.PeAnnotation.Table.Rows = 1;
					m_pesgo.PeAnnotation.Table.Columns = 6;
					m_pesgo.PeAnnotation.Table.Type[0,0] = LegendAnnotationType.SquareSolid;
				    m_pesgo.PeAnnotation.Table.Color[0,0] = Color.FromArgb(73, 88, 108);
					m_pesgo.PeAnnotation.Table.Text[0,1] = "";
					m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;
					m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;
					m_pesgo.PeAnnotation.Table.Show = true;
					m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
					m_pesgo.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.TopRight;
					m_pesgo.PeAnnotation.Table.BackColor = Color.FromArgb(73, 88, 108);
					m_pesgo.PeAnnotation.Table.Border = TABorder.SingleLine;
					break;

                case SpectrumType.FavoriteFrequencies:
				case SpectrumType.WhitespaceSpans:
					break;
            }
        }
    }
}
