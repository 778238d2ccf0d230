/*
 * Plots a delta trace: each update draws, bucket by bucket, the current value minus the snapshot
 * held in DataGlobals.SignalHoundBucketResults_Snapshot. Recreate applies the optional properties,
 * skipping the "<empty>" and -99 sentinels, then rebuilds the chart. UpdateTraces rebuilds the
 * chart when the bucket count changes. On a new DAQ session it seeds every subset with a -130
 * baseline and keeps a copy of it. Each call then restores that copy and writes the deltas into
 * the first subset. The CreateChart override takes the point count from DataGlobals.PointsPerScan,
 * runs the base setup, then sets Y scaling, line styles, start/stop bottom text and an annotation
 * table.
 */
using System;
using CalvaTro;
using System.Collections.Generic;

namespace RaldaVan
{
   public class IWDeltaTrace : BasicTracesIW
   {
      /// <summary>
      /// Fixed capacity of the delta snapshot; loops index the snapshot by the chart's point count,
      /// not by this constant.
      /// </summary>
      private const int NumDeltaBuckets = 4898;
      private int[] m_aiDeltaSnapshot = new int[NumDeltaBuckets];
      /// <summary>
      /// Copies of the baseline arrays from the latest new DAQ session, reused on every later
      /// update to reset all subsets.
      /// </summary>
      private float[] m_afSessionXVals = null;
      private float[] m_afSessionYVals = null;
     
      public IWDeltaTrace(Pridetix.ProEssentials.Pesgo pesgo, string strTitle, string strSubTitle)
         : base(pesgo, strTitle, strSubTitle, PeCommon.DefaultFontSize.Medium)
      {
         m_aiDeltaSnapshot.Initialize();
         for (int i=0; i < NumDeltaBuckets; i++)
         {
            m_aiDeltaSnapshot[i] = 0;
         }
      }



      /// <summary>
      /// "&lt;empty&gt;" (compared case-insensitively) and -99 mean keep the current value. Title
      /// and subtitle only go to fields and appear when CreateChart runs, while the axis labels are
      /// written to the control at once. The CreateChart override then sets NDataPoints from
      /// DataGlobals.PointsPerScan, which replaces any PropNDataPoints value.
      /// </summary>
      public virtual void Recreate(SpectrumType eSpectrumType, InitialProperties props)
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

         CreateChart(eSpectrumType);
      }
      /// <summary>
      /// Returns false when the control is disposed or an exception is logged, and true after both
      /// arrays are pushed. adCurrentFreqsHz and aiCurrentVals need at least as many entries as the
      /// chart has points.
      /// </summary>
      public bool UpdateTraces(int iNBuckets, double[] adCurrentFreqsHz, int[] aiCurrentVals)
      {
         int[] tempIntArray = new int[NumDeltaBuckets];
         try
         {
            if (m_pesgo.IsDisposed == true)
            {
               return false;
            }
            // The rebuild goes through the override, which sets Points from
            // DataGlobals.PointsPerScan. The arrays below are therefore sized from the point count
            // after the rebuild, not from iNBuckets.
            if (iNBuckets != m_pesgo.PeData.Points)
            {
               m_pesgo.PeData.Points = iNBuckets;
               this.CreateChart(SpectrumType.FullSpectrum);
            }
            float[] fXVals = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
            float[] fYVals = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];

            // On a new session the snapshot is zeroed and the chart rebuilt. Then every subset
            // gets the current frequencies as X with Y at -130, is pushed to the control, and is
            // cloned for reuse before the flag is cleared.
            if (NewDaqSession == true)
            {
               CreateChart_I(TypeOfSpectrum, true);
               for (int s = 0; s < m_pesgo.PeData.Subsets; s++)
               {
                  for (int p = 0; p < m_pesgo.PeData.Points; p++)
                  {
                     fXVals[s * m_pesgo.PeData.Points + p] = (float)adCurrentFreqsHz[p];
                     fYVals[s * m_pesgo.PeData.Points + p] = -130f;
                  }
               }
               Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, 2135, fXVals, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points);
               Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, 2140, fYVals, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points);
               m_afSessionXVals = (float[])fXVals.Clone();
               m_afSessionYVals = (float[])fYVals.Clone();
               NewDaqSession = false;
            }

            // The baseline is restored only when its length matches the current layout; otherwise
            // the other subsets keep the zeros of the freshly allocated arrays.
            if (m_afSessionXVals != null && m_afSessionXVals.Length == fXVals.Length)
            {
               Array.Copy(m_afSessionXVals, fXVals, fXVals.Length);
               Array.Copy(m_afSessionYVals, fYVals, fYVals.Length);
            }
            for (int p = 0; p < m_pesgo.PeData.Points; p++)
            {
               fXVals[p] = 0;
               fYVals[p] = -130f;
            }
            // The delta is current minus snapshot in integer dBm; for example, a current -70
            // against a snapshot -85 gives 15. With no snapshot samples every delta is 0.
            if (CalvaTro.DataGlobals.SignalHoundBucketResults_Snapshot.TotalSamples > 0)
            {
               CalvaTro.DataGlobals.SignalHoundBucketResults_Snapshot.BucketValues_dBm.CopyTo(tempIntArray, 0);
               for (int p = 0; p < m_pesgo.PeData.Points; p++)
               {
                  m_aiDeltaSnapshot[p] = aiCurrentVals[p] - tempIntArray[p];
               }
            }
            else
            {
               for (int p = 0; p < m_pesgo.PeData.Points; p++)
               {
                  m_aiDeltaSnapshot[p] = 0;
               }
            }
            // Only subset 0, the first Points entries, carries the delta; later subsets keep the
            // restored -130 baseline.
            for (int p = 0; p < m_pesgo.PeData.Points; p++)
            {
               fXVals[p] = (float)adCurrentFreqsHz[p];
               fYVals[p] = m_aiDeltaSnapshot[p];
            }
            Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, 2135, fXVals, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points);
            Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, 2140, fYVals, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points);
            return true;
         }
         catch (System.Exception eError)
         {
            CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Red, eError.Message.ToString());
            return (false);
         }
      }
      /// <summary>
      /// Zeroes the whole snapshot capacity, not just the used points, when a new session starts.
      /// </summary>
      private void CreateChart_I(SpectrumType eSpectrumType, bool bIsNewDaqSession)
      {
         if (bIsNewDaqSession == true)
         {
            for (int i=0; i < NumDeltaBuckets; i++ )
            {
               this.m_aiDeltaSnapshot[i] = 0;
            }
         }
         CreateChart(eSpectrumType);
      }
      /// <summary>
      /// The point count is taken from DataGlobals.PointsPerScan before the base setup, so the
      /// baseline fill and the subset loops use that count.
      /// </summary>
      public override void CreateChart(SpectrumType eSpectrumType)
      {
         this.ThisChart = this;
         this.NDataPoints = CalvaTro.DataGlobals.PointsPerScan;
         base.CreateChart(eSpectrumType);
         switch (eSpectrumType)
         {
            case SpectrumType.FullSpectrum:
               {
                  pecommon.SetXScalingMode(
                     Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax,
                     CalvaTro.DataGlobals.PerceivedStartFrequency,
                     CalvaTro.DataGlobals.PerceivedEndFrequency
                     );
                  break;
               }
            case SpectrumType.RoiSpectrum:
               {
                  pecommon.SetXScalingMode(
                     Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax,
                     CalvaTro.DataGlobals.PerceivedRoiStartFrequency, 
                     CalvaTro.DataGlobals.PerceivedRoiEndFrequency
                     );
                  break;
               }
         }
         // Passes the current min and max in both cases; only the scaling mode differs with
         // UseAutoScaling.
         if (this.UseAutoScaling == true)
         {
            this.pecommon.SetYScalingMode(Pridetix.ProEssentials.Enums.ManualScaleControl.None,
               this.MinYCoordinate,
               this.MaxYCoordinate
               );
         }
         else
         {
            this.pecommon.SetYScalingMode(Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax,
               this.MinYCoordinate,
               this.MaxYCoordinate
               );
         }
         // Plotting methods are set for subsets 0 to 2; full and ROI spectra draw straight lines,
         // every other type draws splines for subsets 1 and 2.
         switch (eSpectrumType)
         {
            case SpectrumType.FullSpectrum:
            case SpectrumType.RoiSpectrum:
               {
                  m_pesgo.PePlot.Methods[0] = Pridetix.ProEssentials.Enums.SGraphPlottingMethods.Line;
                  m_pesgo.PePlot.Methods[1] = Pridetix.ProEssentials.Enums.SGraphPlottingMethods.Line;
                  m_pesgo.PePlot.Methods[2] = Pridetix.ProEssentials.Enums.SGraphPlottingMethods.Line;
                  break;
               }
            default:
               {
                  m_pesgo.PePlot.Methods[0] = Pridetix.ProEssentials.Enums.SGraphPlottingMethods.Line;
                  m_pesgo.PePlot.Methods[1] = Pridetix.ProEssentials.Enums.SGraphPlottingMethods.Spline;
                  m_pesgo.PePlot.Methods[2] = Pridetix.ProEssentials.Enums.SGraphPlottingMethods.Spline;
                  break;
               }
         }
         m_pesgo.PeLegend.SubsetLineTypes[0] = Pridetix.ProEssentials.Enums.LineType.ExtraThinSolid;
         m_pesgo.PeLegend.SubsetLineTypes[1] = Pridetix.ProEssentials.Enums.LineType.ExtraThinSolid;
         m_pesgo.PeLegend.SubsetLineTypes[2] = Pridetix.ProEssentials.Enums.LineType.ExtraThinSolid;
         m_pesgo.PeLegend.SubsetLineTypes[3] = Pridetix.ProEssentials.Enums.LineType.ExtraThinSolid;


         string strStart = "";
         string strEnd = "";
         // Frequencies are shown in MHz with at most one decimal, e.g. 433.92e6 Hz gives "433.9
         // MHz". Types other than full and ROI leave both strings empty.
         switch (eSpectrumType)
         {
            case SpectrumType.FullSpectrum:
               {
                  strStart = "Start: " + string.Format("{0:#.#} MHz", CalvaTro.DataGlobals.PerceivedStartFrequency / 1e6);
                  strEnd = "Stop: " + string.Format("{0:#.#} MHz", CalvaTro.DataGlobals.PerceivedEndFrequency / 1e6);
                  break;
               }
            case SpectrumType.RoiSpectrum:
               {
                  strStart = "Start: " + string.Format("{0:#.#} MHz", CalvaTro.DataGlobals.PerceivedRoiStartFrequency / 1e6);
                  strEnd = "Stop: " + string.Format("{0:#.#} MHz", CalvaTro.DataGlobals.PerceivedRoiEndFrequency / 1e6);
                  break;
               }
         }
         m_pesgo.PeString.MultiBottomTitles[0] = strStart + "||" + strEnd;
         m_pesgo.PeString.MultiBottomTitles[1] = " ";




         m_pesgo.PeGrid.WorkingAxis = 0;
         m_pesgo.PeGrid.Option.CustomGridNumbersY = true;
         m_pesgo.PeGrid.Option.CustomGridNumbersX = true;
         pecommon.SetCursorPrompting(false, Pridetix.ProEssentials.Enums.CursorPromptLocation.Right);



         // White-spectrum and intermod types turn zooming off; other types keep the AllowROI mode
         // set by the base CreateChart.
         if (
            (eSpectrumType == SpectrumType.WhiteSpectrum) ||
            (eSpectrumType == SpectrumType.IntermodTransmitters)
            )
         {
            pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);
         }


         // For full and ROI spectra, a one-row, six-column table sits at the top right inside the
         // axis. Its solid-square icon has the same color as the table background.
         switch (eSpectrumType)
         {
            case SpectrumType.FullSpectrum:
            case SpectrumType.RoiSpectrum:
               {
                  m_pesgo.PeAnnotation.Table.Working = 0; // work with first multi-graph window
                  m_pesgo.PeAnnotation.Table.Rows = 1;
                  m_pesgo.PeAnnotation.Table.Columns = 6;

                  m_pesgo.PeAnnotation.Table.Type[0, 0] = Pridetix.ProEssentials.Enums.LegendAnnotationType.SquareSolid;
                  m_pesgo.PeAnnotation.Table.Color[0, 0] = System.Drawing.Color.FromArgb(73, 88, 108);

                  m_pesgo.PeAnnotation.Table.Text[0, 1] = "";
                  m_pesgo.PeAnnotation.Table.ColumnWidth[0] = 0;		// icon/color column very small
                  m_pesgo.PeAnnotation.Table.ColumnWidth[1] = 25;		// dataset name is very wide

                  m_pesgo.PeAnnotation.Table.Show = true;				// show the table
                  m_pesgo.PeAnnotation.Table.Location = Pridetix.ProEssentials.Enums.SGraphTALocation.InsideAxis;
                  m_pesgo.PeAnnotation.Table.AxisLocation =
                     Pridetix.ProEssentials.Enums.SGraphTAAxisLocation.TopRight;
                  m_pesgo.PeAnnotation.Table.BackColor =
                     System.Drawing.Color.FromArgb(73, 88, 108);
                  m_pesgo.PeAnnotation.Table.Border =
                     Pridetix.ProEssentials.Enums.TABorder.SingleLine;
                  break;
               }
         }
      }


   }//end class

}
