/*
 * Draws a frequency-domain chart in a ProEssentials Pesgo control: a scanned signal-strength
 * trace, a whitespace threshold line, a seven-entry strictness legend, lockout regions, and a pair
 * of graph annotations per transmitter or per smart-set frequency. CreateChart sets the X range to
 * the perceived start and stop frequencies and the Y range to -130..-30, and the legend and
 * threshold positions are later computed from that manual range. The update methods return early
 * with false if the control is disposed or the spectrum type is neither WhiteSpectrum nor
 * IntermodTransmitters. Transmitter annotations go into consecutive graph slots from 700, two per
 * entry. m_iCount_PreviousTransmitters records how many were written, so
 * UpdateChart_HidePreviousAnnotations can blank at least that many pairs before the next draw.
 */
using System;
using System.Drawing;
using ManagedCPP;
using CalvaTro;
using Pridetix.ProEssentials.Enums;

namespace RaldaVan
{
    /// <summary>
    /// This class is used to accomplish the drawing of the graph and annotations for the intermod trace.
    /// </summary>
    public class IWIntermodTrace : BasicTracesIW
    {
        /// <summary>
        /// Passed as the property identifier to the raw PEvset call when the trace X array is
        /// written; the Y counterpart below is used the same way for the signal array.
        /// </summary>
        private const Int32 PEVSET_XDATA_SINGLE = 2135;
        private const Int32 PEVSET_YDATA_SINGLE = 2140;

        int[] m_aiShadowValues; //contains a duplicate copy of the signal strengths so that we can check for some global max/min values
        private int m_iCount_PreviousTransmitters;
        /// <summary>
        /// Starts at 20000 and is recomputed by CreateChart as the perceived span divided by 400,
        /// so it scales with the band shown.
        /// </summary>
        private long m_iTraceOffset = 20000L;
        /// <summary>
        /// Lower bound on how many annotation pairs the hide pass clears. Even after a draw with
        /// fewer transmitters, slots 700..1099 and 300..499 are still blanked.
        /// </summary>
        private int m_MAX_TRANSMITTER_ANNOTATIONS = 200;

        public IWIntermodTrace(
            Pridetix.ProEssentials.Pesgo pesgo,
            String strTitle,
            String strSubTitle)
            : base(pesgo, strTitle, strSubTitle, PeCommon.DefaultFontSize.Medium)
        {

            // Every shadow entry starts at -130, which is also the bottom of the Y scale that
            // CreateChart sets. A later session can reset them through CreateChart_I.
            m_aiShadowValues = new int[4898];
            m_aiShadowValues.Initialize();
            for (int i = 0; i < 4898; i++)
            {
                m_aiShadowValues[i] = -130;
            }
        }

        /// <summary>
        /// Overwrites each chart setting only when the matching property holds a real value. The
        /// string sentinel is "&lt;empty&gt;", compared without regard to case, and the numeric
        /// sentinel is -99. Because Equals is called on the property itself, a null string throws
        /// instead of being skipped. The chart is always rebuilt at the end, with whichever values
        /// survived.
        /// </summary>
        public virtual void Recreate(
            SpectrumType eSpectrumType,
            InitialProperties props)
        {
            if (!props.PropChartTitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                m_strTitle = props.PropChartTitle;
            }
            if (!props.PropChartSubtitle.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                m_strSubTitle = props.PropChartSubtitle;
            }
            if (!props.PropXAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                XAxisLabel = props.PropXAxisLabel;
            }
            if (!props.PropYAxisLabel.Equals("<empty>", StringComparison.OrdinalIgnoreCase))
            {
                YAxisLabel = props.PropYAxisLabel;
            }
            // For example, PropNDataPoints = -99 keeps the current NDataPoints, while 512 replaces
            // it before CreateChart runs. CreateChart then assigns NDataPoints again from
            // DataGlobals.PointsPerScan.
            if (props.PropNDataPoints != -99)
            {
                NDataPoints = props.PropNDataPoints;
            }
            if (props.PropNSubsets != -99)
            {
                NSubsets = props.PropNSubsets;
            }

            CreateChart(eSpectrumType);
        }

        // MUST NOT PAINT YET, for thread-safety
        public static Color GetStrictnessColor(IntermodStrictness eWhichStrictness)
        {

            // Pure lookup that returns a color and touches no chart state. The legend, the
            // threshold code and the smart-set groups all take their colors from here, so a change
            // shows up everywhere at once. Unknown enum values fall to the default, which gives
            // the same PowderBlue as Weakest.
            Color pColor = new Color();
            switch(eWhichStrictness)
            {
                case IntermodStrictness.Strictest:
                    pColor = Color.Orange;
                    break;
                case IntermodStrictness.Strict:
                    pColor = Color.Yellow;
                    break;
                case IntermodStrictness.Moderate:
                    pColor = Color.SteelBlue;
                    break;
                case IntermodStrictness.Lenient:
                    pColor = Color.PaleGreen;
                    break;
                case IntermodStrictness.Weak:
                    pColor = Color.Tan;
                    break;
                case IntermodStrictness.Weaker:
                    pColor = Color.Salmon;
                    break;
                case IntermodStrictness.Weakest:
                    pColor = Color.PowderBlue;
                    break;
                default:
                    pColor = Color.PowderBlue;
                    break;
            }
            return pColor;
        }

				/// <summary>
				/// Blanks every annotation slot this class writes: transmitter pairs from 700, the
				/// per-transmitter slots from 300, the threshold line in Y-axis line slot 3, and
				/// threshold graph slots 4 and 5. Any exception is swallowed, so a partly cleared
				/// chart gives no sign of failure.
				/// </summary>
				public void UpdateChart_HidePreviousAnnotations()
				{
					try
					{
						// The bound is the larger of the last recorded count and 200. For example,
						// 250 recorded transmitters clear slots 700..1199 and 300..549, while 12
						// still clear 700..1099 and 300..499.
						for (int iPrev = Math.Max(m_iCount_PreviousTransmitters, m_MAX_TRANSMITTER_ANNOTATIONS), i = 0; i < iPrev; i++)
						{
							//hide the transmitter annotations if on
							m_pesgo.PeAnnotation.Graph.X[700 + 2 * i] = 0;
							m_pesgo.PeAnnotation.Graph.Y[700 + 2 * i] = 0;
							m_pesgo.PeAnnotation.Graph.Type[700 + 2 * i] = 0;
							m_pesgo.PeAnnotation.Graph.Color[700 + 2 * i] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[700 + 2 * i] = "";

							// The 300-based slot takes one index per iteration, while the
							// 700-based pairs take two, which is why the two bases step at
							// different rates.
							m_pesgo.PeAnnotation.Graph.Y[300 + i] = 0;
							m_pesgo.PeAnnotation.Graph.X[300 + i] = 0;
							m_pesgo.PeAnnotation.Graph.Type[300 + i] = 0;
							m_pesgo.PeAnnotation.Graph.Color[300 + i] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[300 + i] = "";

							//now, start hiding the annotations for all of the intermods
							m_pesgo.PeAnnotation.Graph.X[700 + 2 * i + 1] = 0;
							m_pesgo.PeAnnotation.Graph.Y[700 + 2 * i + 1] = 0;
							m_pesgo.PeAnnotation.Graph.Type[700 + 2 * i + 1] = 0;
							m_pesgo.PeAnnotation.Graph.Color[700 + 2 * i + 1] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[700 + 2 * i + 1] = "";
						}

						//forget all of our stored transmitters, so that we don't need to constantly hide absolutely everything, needlessly
						m_iCount_PreviousTransmitters = 0;

						//hide the line at whitespace threshold
						m_pesgo.PeAnnotation.Line.YAxis[3] = 0;
						// Setting the line type to NoLine removes it from view. Zeroing the value
						// alone would only move it to Y = 0.
						m_pesgo.PeAnnotation.Line.YAxisType[3] = LineAnnotationType.NoLine;
						m_pesgo.PeAnnotation.Line.YAxisColor[3] = Color.Black;
						m_pesgo.PeAnnotation.Line.YAxisAxis[3] = 0;

						//now, hide the threshold labels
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

						//we also must update any of the subsets that are updating at the same time, so...
						m_pesgo.PeFunction.Reinitialize();
					}
					catch (Exception)
					{
					}
				}

				/// <summary>
				/// Builds the legend in graph slots 80..93. Each even slot holds a text label, and
				/// the next odd slot holds a marker of type 16 in the same color. Positions come
				/// from the current manual X and Y ranges, so the manual scaling must be set first,
				/// as CreateChart does.
				/// </summary>
				public void UpdateChart_DrawStrictnessLabels(Boolean bForceRefresh)
				{
					m_pesgo.PeAnnotation.Show = true;
					m_pesgo.PeFont.LineAnnotationTextSize = 110;

					// The width is cut into twelfths. The text sits 11.35 twelfths from the left
					// edge and the marker 10.7 twelfths. For example, X from 0 to 1200 puts text
					// at 1135 and markers at 1070.
					Double dX = (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX);
					Double dPixelX = dX / 12;

					Double dU3_Text = m_pesgo.PeGrid.Configure.ManualMinX + 11.35 * dPixelX;
					Double dU3_Square = m_pesgo.PeGrid.Configure.ManualMinX + 10.7 * dPixelX;

					Double dY = (m_pesgo.PeGrid.Configure.ManualMaxY - m_pesgo.PeGrid.Configure.ManualMinY);
					Double dY_Top = m_pesgo.PeGrid.Configure.ManualMaxY;

					// Rows step down from the top by an eighteenth of the Y span. With the
					// -130..-30 range from CreateChart, the step is about 5.56, so row 1 is at
					// about -35.56 and row 7 at about -68.89.
					Double dLabelYStepSize = dY / 18;

					// The order is fixed from Strictest at the top to Weakest at the bottom, and
					// it matches the enum cases handled by GetStrictnessColor.
					m_pesgo.PeAnnotation.Graph.X[80] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[80] = dY_Top - (1 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[80] = 0;
					m_pesgo.PeAnnotation.Graph.Color[80] = GetStrictnessColor(IntermodStrictness.Strictest);
					m_pesgo.PeAnnotation.Graph.Text[80] = "Strictest";

					m_pesgo.PeAnnotation.Graph.X[81] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[81] = dY_Top - (1 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[81] = 16;
					m_pesgo.PeAnnotation.Graph.Color[81] = GetStrictnessColor(IntermodStrictness.Strictest);
					m_pesgo.PeAnnotation.Graph.Text[81] = "";

					m_pesgo.PeAnnotation.Graph.X[82] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[82] = dY_Top - (2 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[82] = 0;
					m_pesgo.PeAnnotation.Graph.Color[82] = GetStrictnessColor(IntermodStrictness.Strict);
					m_pesgo.PeAnnotation.Graph.Text[82] = "Strict";

					m_pesgo.PeAnnotation.Graph.X[83] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[83] = dY_Top - (2 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[83] = 16;
					m_pesgo.PeAnnotation.Graph.Color[83] = GetStrictnessColor(IntermodStrictness.Strict);
					m_pesgo.PeAnnotation.Graph.Text[83] = "";

					m_pesgo.PeAnnotation.Graph.X[84] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[84] = dY_Top - (3 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[84] = 0;
					m_pesgo.PeAnnotation.Graph.Color[84] = GetStrictnessColor(IntermodStrictness.Moderate);
					m_pesgo.PeAnnotation.Graph.Text[84] = "Moderate";

					m_pesgo.PeAnnotation.Graph.X[85] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[85] = dY_Top - (3 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[85] = 16;
					m_pesgo.PeAnnotation.Graph.Color[85] = GetStrictnessColor(IntermodStrictness.Moderate);
					m_pesgo.PeAnnotation.Graph.Text[85] = "";

					m_pesgo.PeAnnotation.Graph.X[86] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[86] = dY_Top - (4 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[86] = 0;
					m_pesgo.PeAnnotation.Graph.Color[86] = GetStrictnessColor(IntermodStrictness.Lenient);
					m_pesgo.PeAnnotation.Graph.Text[86] = "Lenient";

					m_pesgo.PeAnnotation.Graph.X[87] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[87] = dY_Top - (4 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[87] = 16;
					m_pesgo.PeAnnotation.Graph.Color[87] = GetStrictnessColor(IntermodStrictness.Lenient);
					m_pesgo.PeAnnotation.Graph.Text[87] = "";

					m_pesgo.PeAnnotation.Graph.X[88] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[88] = dY_Top - (5 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[88] = 0;
					m_pesgo.PeAnnotation.Graph.Color[88] = GetStrictnessColor(IntermodStrictness.Weak);
					m_pesgo.PeAnnotation.Graph.Text[88] = "Weak";

					m_pesgo.PeAnnotation.Graph.X[89] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[89] = dY_Top - (5 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[89] = 16;
					m_pesgo.PeAnnotation.Graph.Color[89] = GetStrictnessColor(IntermodStrictness.Weak);
					m_pesgo.PeAnnotation.Graph.Text[89] = "";

					m_pesgo.PeAnnotation.Graph.X[90] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[90] = dY_Top - (6 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[90] = 0;
					m_pesgo.PeAnnotation.Graph.Color[90] = GetStrictnessColor(IntermodStrictness.Weaker);
					m_pesgo.PeAnnotation.Graph.Text[90] = "Weaker";

					m_pesgo.PeAnnotation.Graph.X[91] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[91] = dY_Top - (6 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[91] = 16;
					m_pesgo.PeAnnotation.Graph.Color[91] = GetStrictnessColor(IntermodStrictness.Weaker);
					m_pesgo.PeAnnotation.Graph.Text[91] = "";

					m_pesgo.PeAnnotation.Graph.X[92] = dU3_Text;
					m_pesgo.PeAnnotation.Graph.Y[92] = dY_Top - (7 * dLabelYStepSize);
					m_pesgo.PeAnnotation.Graph.Type[92] = 0;
					m_pesgo.PeAnnotation.Graph.Color[92] = GetStrictnessColor(IntermodStrictness.Weakest);
					m_pesgo.PeAnnotation.Graph.Text[92] = "Weakest";

					m_pesgo.PeAnnotation.Graph.X[93] = dU3_Square;
					m_pesgo.PeAnnotation.Graph.Y[93] = dY_Top - (7 * dLabelYStepSize); ;
					m_pesgo.PeAnnotation.Graph.Type[93] = 16;
					m_pesgo.PeAnnotation.Graph.Color[93] = GetStrictnessColor(IntermodStrictness.Weakest);
					m_pesgo.PeAnnotation.Graph.Text[93] = "";

					// Callers that batch several drawing steps pass false and repaint once at the
					// end. UpdateChart_SpectrumTrace and CreateChart both do this.
					if (bForceRefresh)
					{
						m_pesgo.Refresh();
					}
				}

				/// <summary>
				/// Uses the same line and graph slots that UpdateChart_HidePreviousAnnotations
				/// resets, so the two calls toggle a single threshold marker rather than stacking
				/// new ones.
				/// </summary>
				public void UpdateChart_DrawWhitespaceThreshold(Int32 iWhiteSpaceThreshold_dBm, Boolean bForceRefresh)
				{
					m_pesgo.PeAnnotation.Show = true;
					m_pesgo.PeFont.LineAnnotationTextSize = 110;

					//draw the line at whitespace threshold
					m_pesgo.PeAnnotation.Line.YAxis[3] = iWhiteSpaceThreshold_dBm;
					m_pesgo.PeAnnotation.Line.YAxisType[3] = LineAnnotationType.MediumSolid;
					m_pesgo.PeAnnotation.Line.YAxisColor[3] = Color.FromArgb(255, 0, 0);
					m_pesgo.PeAnnotation.Line.YAxisAxis[3] = 0;

					//now, draw the threshold labels
					m_pesgo.PeAnnotation.Graph.Y[4] = iWhiteSpaceThreshold_dBm;
					// The two graph points sit 1.5% of the X span in from each edge, at the
					// threshold level. For example, X from 0 to 1000 places them at 15 and 985.
					// Their text is empty, so they show as points only.
					m_pesgo.PeAnnotation.Graph.X[4] = m_pesgo.PeGrid.Configure.ManualMinX + (.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX));
					m_pesgo.PeAnnotation.Graph.Type[4] = 0;
					m_pesgo.PeAnnotation.Graph.Color[4] = Color.FromArgb(255, 0, 0);
					m_pesgo.PeAnnotation.Graph.Text[4] = "";

					m_pesgo.PeAnnotation.Graph.Y[5] = iWhiteSpaceThreshold_dBm;
					m_pesgo.PeAnnotation.Graph.X[5] = m_pesgo.PeGrid.Configure.ManualMaxX - (.015 * (m_pesgo.PeGrid.Configure.ManualMaxX - m_pesgo.PeGrid.Configure.ManualMinX));
					m_pesgo.PeAnnotation.Graph.Type[5] = 0;
					m_pesgo.PeAnnotation.Graph.Color[5] = Color.FromArgb(255, 0, 0);
					m_pesgo.PeAnnotation.Graph.Text[5] = "";

					if (bForceRefresh)
					{
						m_pesgo.Refresh();
					}
				}

				/// <summary>
				/// Returns false if the chart is disposed, if the spectrum type is neither
				/// WhiteSpectrum nor IntermodTransmitters, or if any step throws. The scan arrays
				/// must hold at least PointsPerScan - 1 entries. The order is hotspots, trace
				/// data, transmitter pairs from slot 700, threshold, legend, then lockout regions.
				/// Each transmitter uses two slots, so n transmitters occupy 700 to 699 + 2n.
				/// </summary>
				public Boolean UpdateChart_SpectrumTrace(Int64[] ai64ScannedFrequencies, Int32[] aiSignalStrengths_dBm, Int32 iWhiteSpaceThreshold_dBm)
				{
					// The count and array are read before the try block, so a failure while
					// reading the global list reaches the caller instead of producing false.
					Int32 iNTransmitters = DataGlobals.GrowingListOfIMDCompatibleFrequencies.Count();
					Int64[] ai64Transmitters = DataGlobals.GrowingListOfIMDCompatibleFrequencies.GetArray(true);
					Int32 i = 0;
					// Running slot index, advanced by two per transmitter in the marker loop
					// below.
					Int32 iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum = 700;
					Double dY_Top = m_pesgo.PeGrid.Configure.ManualMaxY;
					Double dY_Bot = m_pesgo.PeGrid.Configure.ManualMinY;
					Double dY_Diff = (dY_Top - dY_Bot);

					try
					{
						// A chart that is disposed or showing another spectrum type is left as it
						// is, and false tells the caller that nothing was drawn.
						if (m_pesgo.IsDisposed) { return false; }  //if the form is already closed, then leave
						if (TypeOfSpectrum != SpectrumType.WhiteSpectrum
							&& TypeOfSpectrum != SpectrumType.IntermodTransmitters)
						{ return false; }    //if we're not currently drawing ya boys, then leave

						// Recorded before drawing, so the next hide pass covers every pair written
						// here even if a later step throws.
						m_iCount_PreviousTransmitters = iNTransmitters;

						//draw the transmitter locations: the form's m_pesgo passed in initially doesn't contain any IW data
						//so we must draw the annotations using ProENum, which sucks.

						//now, draw all of the new ones for this number of intermods
						if (DataGlobals.OurCalcMode != CalcMode.GenerateFromSmartSpectrumTrace)
						{
							// Hotspots go one tenth of the Y span below the top. With -130..-30
							// that is -40. They are skipped in GenerateFromSmartSpectrumTrace
							// mode, but the marker pairs further down are still drawn.
							for (i = 0; i < iNTransmitters; i++)
							{
								UpdateTransmitterAnnotation(i, ai64Transmitters[i], dY_Top - (1 * (dY_Diff / 10)), true);
							}
						}

						//draw the spectrum for trace 1
						float[] aFreqs = new float[DataGlobals.PointsPerScan];
						// Both arrays are sized to PointsPerScan and converted to float, so
						// frequencies far above the float's exact integer range lose their lowest
						// digits.
						float[] aSigs = new float[DataGlobals.PointsPerScan];
						// Subset 0 holds the live trace, and its color is reset on every update.
						m_pesgo.PeColor.SubsetColors[0] = Color.FromArgb(23, 255, 12);

						// Only the first PointsPerScan - 1 points are copied, and the same
						// count is passed to PEvset. The last array element stays 0 and is not
						// sent.
						for (i = 0; i < DataGlobals.PointsPerScan - 1; i++)
						{
							// Index i must exist in both input arrays for every i below
							// PointsPerScan - 1. A shorter array throws inside the try, and the
							// method returns false.
							aFreqs[i] = (float)ai64ScannedFrequencies[i];
							aSigs[i] = (float)aiSignalStrengths_dBm[i];
						}

						// Writes the whole array in one native call rather than one point at a
						// time. The count passed matches the number of elements filled in by the
						// loop above.
						Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, PEVSET_XDATA_SINGLE, aFreqs, DataGlobals.PointsPerScan - 1);
						Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, PEVSET_YDATA_SINGLE, aSigs, DataGlobals.PointsPerScan - 1);
						// Reinitialize makes the chart pick up the newly written data. The
						// annotation writes that follow are added after this call.
						m_pesgo.PeFunction.Reinitialize();

						//draw all of the transmitters as vertical lines
						for (i = 0; i < iNTransmitters; i++)
						{
							// The lower marker of each pair sits one unit above the Y minimum, at
							// -129 on the default scale, in white at the transmitter frequency.
							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)ai64Transmitters[i];
                            m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Bot + (1);
							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 38;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.FromArgb(255, 255, 255);
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
                            iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;

							// The upper marker sits two tenths of the span below the top, at -50
							// on the default scale, in black at the same frequency.
							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)ai64Transmitters[i];
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Top - (2 * (dY_Diff / 10));
							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 45;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
                            iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;
                        }

						// Both helpers are called with false, so none of these steps repaints on
						// its own.
						UpdateChart_DrawWhitespaceThreshold(iWhiteSpaceThreshold_dBm, false);
						UpdateChart_DrawStrictnessLabels(false);
						// A fresh Annotations wrapper is built around the same control for each
						// call. No wrapper is kept in a field.
						Annotations NAnnotation = new Annotations(m_pesgo);
						NAnnotation.DrawLockoutRegions(true);

					}
					catch (Exception)
					{
						return false;
					}
					return true;
				}

				/// <summary>
				/// Shows or hides the lockout regions on their own, through a new Annotations
				/// wrapper around this chart's control.
				/// </summary>
				public void UpdateChart_LockoutRegions(Boolean bShow)
				{
					Annotations NAnnotation = new Annotations(m_pesgo);
					NAnnotation.DrawLockoutRegions(bShow);
				}

				/// <summary>
				/// Redraws only the transmitters: lockout regions, hotspots and marker pairs. The
				/// trace data, threshold and legend are left as they are. It shares the guards,
				/// slot layout and marker heights with UpdateChart_SpectrumTrace, but draws the
				/// lockout regions first.
				/// </summary>
				public Boolean UpdateChart_Transmitters()
				{
						// As in UpdateChart_SpectrumTrace, these reads happen outside the try, so
						// failures here reach the caller.
						Int32 iNTransmitters = DataGlobals.GrowingListOfIMDCompatibleFrequencies.Count();
						Int64[] ai64Transmitters = DataGlobals.GrowingListOfIMDCompatibleFrequencies.GetArray(true);
						Int32 i = 0;
					    Int32 iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum = 700;
						Double dY_Top = m_pesgo.PeGrid.Configure.ManualMaxY;
						Double dY_Bot = m_pesgo.PeGrid.Configure.ManualMinY;
						Double dY_Diff = (dY_Top - dY_Bot);

						try
						{
							if (m_pesgo.IsDisposed) { return false; }  //if the form is already closed, then leave
							if (TypeOfSpectrum != SpectrumType.WhiteSpectrum
								&& TypeOfSpectrum != SpectrumType.IntermodTransmitters)
							{ return false; }    //if we're not currently drawing ya boys, then leave
																				   
							//draw the transmitter locations: the form's m_pesgo passed in initially doesn't contain any IW data
							//so we must draw the annotations using ProENum, which sucks.

            Annotations NAnnotation = new Annotations(m_pesgo);
            // Lockout regions are drawn before the recorded count changes. An exception here
            // returns false and leaves m_iCount_PreviousTransmitters at its old value.
            NAnnotation.DrawLockoutRegions(true);

							// This count is what the hide pass uses later. Set too low, it would
							// leave pairs above slot 1099 on screen.
							m_iCount_PreviousTransmitters = iNTransmitters;

							//now, draw all of the new ones for this number of intermods
							if (DataGlobals.OurCalcMode != CalcMode.CandidatesFromPAWS4400XmlFile
								&& DataGlobals.OurCalcMode != CalcMode.GenerateFromSmartSpectrumTrace
								&& DataGlobals.OurCalcMode != CalcMode.GenerateProgrammatically_SmartSet)
							{
								// Hotspots are skipped in three calculation modes here, compared
								// with one mode in UpdateChart_SpectrumTrace.
								for (i = 0; i < iNTransmitters; i++)
								{
									UpdateTransmitterAnnotation(i, ai64Transmitters[i], dY_Top - (1 * (dY_Diff / 10)), true);
								}
							}

							// Lower markers are always white here. Color by strictness is only
							// used in UpdateChart_SmartFrequencySet.
							Color ColorOfTransmitters = Color.White;
				
							// For n transmitters, slots 700..699 + 2n are written, with even slots
							// holding the bottom marker and odd slots the top marker.
							for (i = 0; i < iNTransmitters; i++)
							{
								m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)ai64Transmitters[i];
								m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Bot + 1;
								m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 38;
								m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = ColorOfTransmitters;
								m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
                                iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;

								m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)ai64Transmitters[i];
								m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Top - (2 * (dY_Diff / 10));
								m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 45;
								m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.Black;
								m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
                                iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;
							}
						}
						catch (Exception)
						{
							return false;
						}
						return true;
				}
				
				/// <summary>
				/// Draws the four smart frequency classes, A to D, as marker pairs in one run of
				/// slots from 700, colored Strictest, Strict, Moderate and Lenient in that order.
				/// m_iCount_PreviousTransmitters is not updated here, so the hide pass covers these
				/// slots only through its minimum of 200 pairs.
				/// </summary>
				public Boolean UpdateChart_SmartFrequencySet()
				{
					// This index is not reset between classes. With 3 A, 2 B, 0 C and 4 D entries,
					// A uses 700..705, B 706..709, and D 710..717.
					Int32 iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum = 700;
					// These offsets shift class B, C and D markers by 10, 20 and 30 Hz, so
					// frequencies shared between classes do not sit on exactly the same X. Class A
					// gets no shift.
					Int32 iA_OFFSET = 10;
					Int32 iB_OFFSET = 20;
					Int32 iC_OFFSET = 30;
					Double dY_Top = m_pesgo.PeGrid.Configure.ManualMaxY;
					Double dY_Bot = m_pesgo.PeGrid.Configure.ManualMinY;
					Double dY_Diff = (dY_Top - dY_Bot);

					try
					{
						if (m_pesgo.IsDisposed) { return false; }  //if the form is already closed, then leave
						if (TypeOfSpectrum != SpectrumType.WhiteSpectrum
							&& TypeOfSpectrum != SpectrumType.IntermodTransmitters)
						{ return false; }    //if we're not currently drawing ya boys, then leave
																				   
						// The color is read before each class loop and applies only to that
						// class's lower markers. Upper markers are always black.
						Color ColorForGroup = GetStrictnessColor(IntermodStrictness.Strictest);
				
						//draw the groups
						foreach (SmartFreq sfTemp in DataGlobals.SmartFreqSet_ClassA)
						{
							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz;
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Bot + 1;

							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 38;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = ColorForGroup;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;

							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz;
							// Upper marker heights differ per class so the classes stack
							// vertically. The span is divided by 6.5, 3.714, 2.6 and 2 for A to D.
							// With a span of 100 from -30, that gives about -45.4, -56.9, -68.5
							// and -80.
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Top - (dY_Diff / 6.5);
							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 45;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;
						}

						// Class B uses the A offset of 10 Hz, since the offsets are applied one
						// class later than their names.
						ColorForGroup = GetStrictnessColor(IntermodStrictness.Strict);
				
						//draw the groups
						foreach (SmartFreq sfTemp in DataGlobals.SmartFreqSet_ClassB)
						{
							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz + iA_OFFSET;
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Bot + 1;

							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 38;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = ColorForGroup;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;

							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz + iA_OFFSET;
							// With a span of 100, B's upper marker sits about 26.9 below the top.
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Top - (dY_Diff / 3.714);
							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 45;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;
						}

						ColorForGroup = GetStrictnessColor(IntermodStrictness.Moderate);
				
						//draw the groups
						foreach (SmartFreq sfTemp in DataGlobals.SmartFreqSet_ClassC)
						{
							// Class C is shifted by iB_OFFSET, which is 20 Hz.
							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz + iB_OFFSET;
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Bot + 1;

							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 38;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = ColorForGroup;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;

							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz + iB_OFFSET;
							// With a span of 100, C's upper marker sits about 38.5 below the top.
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Top - (dY_Diff / 2.6);
							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 45;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;
						}

						ColorForGroup = GetStrictnessColor(IntermodStrictness.Lenient);
				
						//draw the groups
						foreach (SmartFreq sfTemp in DataGlobals.SmartFreqSet_ClassD)
						{
							// Class D is shifted by iC_OFFSET, which is 30 Hz.
							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz + iC_OFFSET;
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Bot + 1;

							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 38;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = ColorForGroup;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;

							m_pesgo.PeAnnotation.Graph.X[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = (float)sfTemp.m_i64FreqHz + iC_OFFSET;
							// Class D's upper marker sits at the vertical middle of the Y range.
							m_pesgo.PeAnnotation.Graph.Y[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = dY_Top - (dY_Diff / 2);
							m_pesgo.PeAnnotation.Graph.Type[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = 45;
							m_pesgo.PeAnnotation.Graph.Color[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = Color.Black;
							m_pesgo.PeAnnotation.Graph.Text[iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum ] = "";
							iTheOffsetToUseWhenWritingTransmitterAnnotationsIntoProesEnum++;
						}


					}
					catch (Exception)
					{
						return false;
					}
					return true;
				}

				/// <summary>
				/// Moves every point of one subset to X = 0 and Y = -130, the bottom of the default
				/// Y scale, so the trace falls to the lower edge. It returns true on success. Any
				/// failure, such as a subset index out of range, is rethrown as an
				/// ArgumentException with a fixed message, and the original exception is dropped.
				/// </summary>
				public Boolean UpdateChart_HideTrace(Int32 iWhichSubset)
				{
					//hide each of the points in the given trace
					try
					{
						// The bound is the control's current point count, so it covers whatever
						// NDataPoints was last set to.
						for (var i = 0; i < m_pesgo.PeData.Points; i++)
						{
							m_pesgo.PeData.X[iWhichSubset, i] = 0;
							m_pesgo.PeData.Y[iWhichSubset, i] = -130;
						}
					}
					catch (Exception)
					{
						throw new ArgumentException("*** ERROR: UpdateChart_HideTrace: Internal error");
					}
					return true;
				}

				/// <summary>
				/// Delegates to Annotations.DrawTransmitterHotspot with a new wrapper around this
				/// chart's control. The index selects which transmitter slot the hotspot uses.
				/// </summary>
				public void UpdateTransmitterAnnotation(Int32 iWhichTransmitter, double dXPos, double dYPos, Boolean bShow)
				{
					Annotations NAnnotation = new Annotations(m_pesgo);
					NAnnotation.DrawTransmitterHotspot(iWhichTransmitter, dXPos, dYPos, bShow);
				}

				private void CreateChart_I(SpectrumType eSpectrumType, Boolean bIsNewDaqSession)
				{
					// The shadow values are reset only for a new acquisition session. Otherwise
					// earlier values carry over into the rebuilt chart.
					if (bIsNewDaqSession)
					{
						for (int i = 0; i < 4898; i++)
						{
							m_aiShadowValues[i] = -130;
						}
					}

					// The chart is rebuilt in both cases, after any reset.
					CreateChart(eSpectrumType);
				}


        public override void CreateChart(SpectrumType eSpectrumType)
        {
            // ThisChart and NDataPoints are set before base.CreateChart runs, so they are in place
            // during the base setup.
            ThisChart = this;
            NDataPoints = DataGlobals.PointsPerScan;
            base.CreateChart(eSpectrumType);
            // Clears stale annotations right after the base setup, including
            // m_iCount_PreviousTransmitters, so the first update starts from empty slots.
            UpdateChart_HidePreviousAnnotations();  //may not need this here, just adding it again to be safe

            // The manual X range must be set before the strictness labels are placed, because
            // their positions are computed from ManualMinX and ManualMaxX.
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);  //so that we can change the X coordinates
            // The span is converted to a whole number and then divided by 400 with integer
            // division. For example, a span of 100,000,000 Hz gives 250,000.
            m_iTraceOffset = (Int64)(DataGlobals.PerceivedEndFrequency - DataGlobals.PerceivedStartFrequency) / 400;
            // The -130 floor matches the value used for the shadow defaults and for hidden trace
            // points.
            pecommon.SetYScalingMode(ManualScaleControl.MinMax, -130, -30);
            // Drawn without a repaint, since FastRedrawEx follows at once.
            UpdateChart_DrawStrictnessLabels(false);
            FastRedrawEx();

            //set the attributes for the other, throw-away graph here
            m_pesgo.PeGrid.MultiAxesSubsets[0] = 1;
            // Subsets 0 and 1 each get their own axis. OverlapMultiAxes[0] = 2 draws those two
            // axes in the same plot area instead of stacking them.
            m_pesgo.PeGrid.MultiAxesSubsets[1] = 1;
            m_pesgo.PeGrid.OverlapMultiAxes[0] = 2;
            m_pesgo.PeGrid.WorkingAxis = 0;
            // WorkingAxis picks which axis the next scaling call affects. Axis 0 is set to
            // ManualControl None with the base class coordinates, and axis 1 below is fixed at
            // 0..100 with its Y axis shown empty.
            pecommon.SetYScalingMode(ManualScaleControl.None, MinYCoordinate, MaxYCoordinate);

            m_pesgo.PeGrid.WorkingAxis = 1;
            pecommon.SetYScalingMode(ManualScaleControl.MinMax, 0, 100);
            m_pesgo.PeGrid.Option.ShowYAxis = ShowAxis.Empty;

            m_pesgo.PeGrid.WorkingAxis = 0;

            //we want each of our subsets to have a different rendering method; this way, we can easily see what's going on
            m_pesgo.PePlot.Methods[0] = SGraphPlottingMethods.Spline;
            // Subset 1 is drawn as an area and subsets 0 and 2 as splines, all with extra-thin
            // lines.
            m_pesgo.PePlot.Methods[1] = SGraphPlottingMethods.Area;
            m_pesgo.PePlot.Methods[2] = SGraphPlottingMethods.Spline;
            m_pesgo.PeLegend.SubsetLineTypes[0] = LineType.ExtraThinSolid;
            m_pesgo.PeLegend.SubsetLineTypes[1] = LineType.ExtraThinSolid;
            m_pesgo.PeLegend.SubsetLineTypes[2] = LineType.ExtraThinSolid;

            String strLabelLeftTitle = "";
            String strLabelRightTitle = "";

            // The frequencies are divided by 1,000,000 and formatted with at most one decimal. For
            // example, 470,500,000 gives "Start: 470.5 MHz". An exact whole number shows no
            // decimal point.
            strLabelLeftTitle = "Start: " + string.Format("{0:#.#} MHz", DataGlobals.PerceivedStartFrequency / 1000000);
            strLabelRightTitle = "Stop: " + string.Format("{0:#.#} MHz", DataGlobals.PerceivedEndFrequency / 1000000);
            // The start and stop text are joined by "||" into the first bottom title. The second
            // bottom title is a single space.
            m_pesgo.PeString.MultiBottomTitles[0] = strLabelLeftTitle + "||" + strLabelRightTitle;

            m_pesgo.PeString.MultiBottomTitles[1] = " ";

            m_pesgo.PeGrid.WorkingAxis = 0;

            // Both axes are set to use custom grid numbers.
            m_pesgo.PeGrid.Option.CustomGridNumbersY = true;
            m_pesgo.PeGrid.Option.CustomGridNumbersX = true;

            // Cursor prompting is turned off and every zoom mode is disallowed, so the user cannot
            // rescale the axes that the annotation positions depend on.
            pecommon.SetCursorPrompting(false, CursorPromptLocation.Right);
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

            //Table (reserve 0 for zoom mode indicator)
            m_pesgo.PeAnnotation.Table.Working = 0;
            // The table has one row and six columns. Only cell (0,0) gets a marker and cell (0,1)
            // gets empty text.
            m_pesgo.PeAnnotation.Table.Rows = 1;
            m_pesgo.PeAnnotation.Table.Columns = 6;
            // The marker color is the same as the table's back color set below.
            m_pesgo.PeAnnotation.Table.Type[0,0] = LegendAnnotationType.SquareSolid;
            m_pesgo.PeAnnotation.Table.Color[0,0] = Color.FromArgb(73, 88, 108);
            m_pesgo.PeAnnotation.Table.Text[0,1] = "";
            // Column 0 is given zero width and column 1 a width of 25.
            m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;
            m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;

            // Setup the Table Properties
            m_pesgo.PeAnnotation.Table.Show = true;
            // The table is drawn inside the axis area, anchored at the top right, with a
            // single-line border.
            m_pesgo.PeAnnotation.Table.Location = SGraphTALocation.InsideAxis;
            m_pesgo.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.TopRight;
            m_pesgo.PeAnnotation.Table.BackColor = Color.FromArgb(73, 88, 108);
            m_pesgo.PeAnnotation.Table.Border = TABorder.SingleLine;
        }		
    }
}
