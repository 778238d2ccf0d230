/*
 * Wraps a ProEssentials Pesgo graph control and keeps the chart's setup state: titles, axis
 * labels, subset colors and labels, the Y range in dBm and the spectrum type. CreateChart is the
 * central step. It sets X scaling from the frequency bounds in DataGlobals, copies subset labels
 * and colors, fills every point with a baseline, then applies text and styling through PeCommon.
 * The title and axis-label setters write to the control at once and also keep the text so the next
 * CreateChart applies it again. Setting NewDaqSession to true, which the MaxYCoordinate setter
 * also does, clears DataGlobals.HasScanOfficiallyBegun; both redraw methods skip a disposed
 * control and log exceptions instead of rethrowing.
 */
using System;
using CalvaTro;

namespace RaldaVan
{
   public class BasicTracesIW
   {
      /// <summary>
      /// Points back at this instance from the constructor; subclasses can reassign it through
      /// ThisChart.
      /// </summary>
      protected BasicTracesIW m_ThisChart;
      protected bool m_bIsNewDaqSession;
      public Pridetix.ProEssentials.Pesgo m_pesgo;
      protected System.Collections.ArrayList m_oListSubsetColors;
      protected System.Collections.ArrayList m_oListSubsetLabels;
      protected SpectrumType m_eSpectrumType;
      protected PeCommon pecommon;
      protected int m_nSinCounter;
      protected int m_nRealTimeCounter;
      /// <summary>
      /// These zoom and start-time values are static, so one value is shared by every instance of
      /// this class and its subclasses.
      /// </summary>
      public static double m_dStartTime;
      public static double m_dZoomStart;
      public static double m_dZoomEnd;
      public static double m_dZoomInterval;
      public static double m_dZoomSmallInterval;
      public bool m_bRemoveRoiAnnotation;
      /// <summary>
      /// The default Y range runs from -130 to -30 dBm; the constructor sets the same values again.
      /// </summary>
      protected double m_dMaxYCoordinate_dBm = -30;
      protected double m_dMinYCoordinate_dBm = -130;
      /// <summary>
      /// When true, the chart picks the Y range itself. When false, Y is clamped to the stored min
      /// and max, read at the moment of assignment, so a later MinYCoordinate change is not applied
      /// here until the setter runs again.
      /// </summary>
      public bool UseAutoScaling
      {
         get { return m_bUseAutoScaling; }
         set
         {
            m_bUseAutoScaling = value;
            if (m_bUseAutoScaling)
            {
               m_pesgo.PeGrid.Configure.ManualScaleControlY =
                  Pridetix.ProEssentials.Enums.ManualScaleControl.None;
            }
            else
            {
               m_pesgo.PeGrid.Configure.ManualScaleControlY =
                  Pridetix.ProEssentials.Enums.ManualScaleControl.MinMax;
               m_pesgo.PeGrid.Configure.ManualMinY =
                  m_dMinYCoordinate_dBm;
               m_pesgo.PeGrid.Configure.ManualMaxY =
                  m_dMaxYCoordinate_dBm;
             }
         }
      }
      protected bool m_bUseAutoScaling;
      /// <summary>
      /// The tick count is cast to int, which keeps only its low 32 bits in C#'s default unchecked
      /// context.
      /// </summary>
      protected System.Random Rand_Num =
         new System.Random(
            (int)System.DateTime.Now.Ticks);

      protected string m_strTitle = "";
      protected string m_strSubTitle = "";
      protected string m_strXAxisLabel = "";
      protected string m_strYAxisLabel = "";
      /// <summary>
      /// The PeCommon helper is created last so that it receives the control already stored in
      /// m_pesgo.
      /// </summary>
      public BasicTracesIW(Pridetix.ProEssentials.Pesgo pesgo, string strTitle, string strSubTitle,
         PeCommon.DefaultFontSize eDefaultFontSize
         )
      {
         m_pesgo = pesgo;
         m_ThisChart = this;
         m_dMaxYCoordinate_dBm = -30;
         m_dMinYCoordinate_dBm = -130;
         m_bIsNewDaqSession = false;
         m_nRealTimeCounter = 1;
         m_bRemoveRoiAnnotation = true;
         m_strTitle = strTitle;
         m_strSubTitle = strSubTitle;
         m_oListSubsetColors = new System.Collections.ArrayList();
         m_oListSubsetColors.Clear();
         m_oListSubsetLabels = new System.Collections.ArrayList();
         m_oListSubsetLabels.Clear();
         pecommon = new PeCommon(m_pesgo, eDefaultFontSize);
      }
      public bool RemoveRoiAnnotation
      {
         get
         {
            return m_bRemoveRoiAnnotation;
         }
         set
         {
            m_bRemoveRoiAnnotation = value;
         }
      }
      public BasicTracesIW ThisChart
      {
         get
         {
            return m_ThisChart;
         }
         set
         {
            m_ThisChart = value;
         }
      }
      public SpectrumType TypeOfSpectrum
      {
         get
         {
            return (m_eSpectrumType);
         }
         set
         {
            m_eSpectrumType = value;
         }
      }
      public System.Collections.ArrayList SubsetColors
      {
         get
         {
            return (m_oListSubsetColors);
         }
         set
         {
            // The old list is cleared before being replaced, unless the same list comes back, so
            // anyone still holding a reference to the previous list sees it emptied.
            if (!object.ReferenceEquals(m_oListSubsetColors, value))
            {
               m_oListSubsetColors.Clear();
            }
            m_oListSubsetColors = value;
         }
      }
      public System.Collections.ArrayList SubsetLabels
      {
         get
         {
            return (m_oListSubsetLabels);
         }
         set
         {
            m_oListSubsetLabels.Clear();
            m_oListSubsetLabels = value;
         }
      }

      /// <summary>
      /// Reads and writes the control's subset count directly; no copy is cached in this class.
      /// </summary>
      public int NSubsets
      {
         get
         {
            return (m_pesgo.PeData.Subsets);
         }
         set
         {
            m_pesgo.PeData.Subsets = value;
         }
      }


      public int NDataPoints
      {
         get
         {
            return (m_pesgo.PeData.Points);
         }
         set
         {
            m_pesgo.PeData.Points = value;
         }
      }


      /// <summary>
      /// The getter returns the control's current title, which may differ from m_strTitle if the
      /// control was changed elsewhere.
      /// </summary>
      public string Title
      {
         get
         {
            return m_pesgo.PeString.MainTitle;
         }
         set
         {
            m_strTitle = value;
            m_pesgo.PeString.MainTitle = m_strTitle;
         }
      }

      public string SubTitle
      {
         get
         {
            return m_pesgo.PeString.SubTitle;
         }
         set
         {
            m_strSubTitle = value;
            m_pesgo.PeString.SubTitle = m_strSubTitle;
         }
      }

      public string XAxisLabel
      {
         get
         {
            return m_pesgo.PeString.XAxisLabel;
         }
         set
         {
            m_strXAxisLabel = value;
            m_pesgo.PeString.XAxisLabel = m_strXAxisLabel;
         }
      }

      public string YAxisLabel
      {
         get
         {
            return m_pesgo.PeString.YAxisLabel;
         }
         set
         {
            m_strYAxisLabel = value;
            m_pesgo.PeString.YAxisLabel = m_strYAxisLabel;
         }
      }
      /// <summary>
      /// Only a true value touches the global scan flag; assigning false leaves
      /// HasScanOfficiallyBegun as it was.
      /// </summary>
      public bool NewDaqSession
      {
         get
         {
            return (m_bIsNewDaqSession);
         }
         set
         {
            m_bIsNewDaqSession = value;
            if (m_bIsNewDaqSession == true)
            {
               CalvaTro.DataGlobals.HasScanOfficiallyBegun = false;
            }
         }
      }
      

      /// <summary>
      /// Assigning a new maximum also starts a new DAQ session through NewDaqSession; the
      /// MinYCoordinate setter does not.
      /// </summary>
      public virtual double MaxYCoordinate
      {
         get
         {
            return m_dMaxYCoordinate_dBm;
         }
         set
         {
            m_dMaxYCoordinate_dBm = value;
            NewDaqSession = true;
         }
      }

      public virtual double MinYCoordinate
      {
         get
         {
            return m_dMinYCoordinate_dBm;
         }
         set
         {
            m_dMinYCoordinate_dBm = value;
         }
      }

      
      /// <summary>
      /// A new Annotations wrapper is built around the same control on every call.
      /// </summary>
      public virtual void AddHotspotMarker(double dXPos, double dYPos)
      {
         Annotations myAnn = new Annotations(m_pesgo);
         myAnn.DrawHotspotMarker(dXPos, dYPos);
      }
      public void RemoveAllHotspotMarkers()
      {
         Annotations myAnn = new Annotations(m_pesgo);
         myAnn.RemoveAllHotspotMarkers();
      }
      /// <summary>
      /// Disabling only turns graph hotspots off and leaves the hotspot size setting as it was.
      /// </summary>
      public void EnableMarkerHotspots(bool bEnable)
      {
         if (bEnable)
         {
            m_pesgo.PeUserInterface.HotSpot.Graph = true;
            m_pesgo.PeUserInterface.HotSpot.Size =
            Pridetix.ProEssentials.Enums.HotSpotSize.Large;
         }
         else
         {
            m_pesgo.PeUserInterface.HotSpot.Graph = false;
         }
      }
      /// <summary>
      /// Builds flat subset-major arrays with index s*Points+p, giving every entry the same X and
      /// Y. With 3 subsets and 100 points this makes 300 entries, and subset 2, point 5 sits at
      /// index 205.
      /// </summary>
      public void ClearoutDefaultData(int iXVal, int iYVal)
      {
         float[] fXVals = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
         float[] fYVals = new float[m_pesgo.PeData.Subsets * m_pesgo.PeData.Points];
         for (int s = 0; s < m_pesgo.PeData.Subsets; s++)
         {
            for (int p = 0; p < m_pesgo.PeData.Points; p++)
            {
               fXVals[s * m_pesgo.PeData.Points + p] = iXVal;
               fYVals[s * m_pesgo.PeData.Points + p] = iYVal;
            }
         }
         // Hands the X and Y arrays to the control through the native PEvset call, each with the
         // full subsets×points count.
         Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, 2135, fXVals, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points);
         Pridetix.ProEssentials.Api.PEvset(m_pesgo.PeSpecial.HObject, 2140, fYVals, m_pesgo.PeData.Subsets * m_pesgo.PeData.Points);
      }

      
      /// <summary>
      /// Resets the image over the whole point range, then invalidates and reinitializes the
      /// control.
      /// </summary>
      public void FastRedraw()
      {
         if (m_pesgo.IsDisposed == true)
         {
            return;
         }
         try
         {
            m_pesgo.PeFunction.PartialResetImage(0, m_pesgo.PeData.Points);
            m_pesgo.Invalidate();
            m_pesgo.PeFunction.Reinitialize();
         }
         catch (System.Exception eError)
         {
            CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Red, eError.Message.ToString());
         }
      }
      /// <summary>
      /// Suspends layout around a full reinitialize-and-reset, then calls Refresh to repaint at
      /// once rather than waiting for a queued paint.
      /// </summary>
      public void FastRedrawEx()
      {
         if (m_pesgo.IsDisposed == true)
         {
            return;
         }
         try
         {
            m_pesgo.SuspendLayout();
            m_pesgo.PeFunction.ReinitializeResetImage();
            m_pesgo.ResumeLayout();
            m_pesgo.Refresh();
         }
         catch (System.Exception eError)
         {
            CalvaTro.frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Red, eError.Message.ToString());
         }
      }
      
      
      /// <summary>
      /// The eTypeOfData argument is not used; this overload only forwards to the single-argument
      /// CreateChart.
      /// </summary>
      public virtual void CreateChart(SpectrumType eSpectrumType, ContourData eTypeOfData)
      {
         TypeOfSpectrum = eSpectrumType;
         CreateChart(eSpectrumType);
      }
      public virtual void CreateChart(SpectrumType eSpectrumType)
      {
         TypeOfSpectrum = eSpectrumType;
         if (RemoveRoiAnnotation == true)
         {
            Annotations myAnno = new Annotations(m_pesgo);
            myAnno.DrawROI(m_pesgo, m_pesgo, false, "");
         }
         // Full spectrum and both heatmap types share the overall start and end frequencies, and
         // the ROI type uses the ROI bounds. Any other type leaves X scaling as it was.
         switch (eSpectrumType)
         {
            case SpectrumType.FullSpectrum:
            case SpectrumType.Heatmap_Realtime:
            case SpectrumType.Heatmap_History:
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
         // Labels and colors are applied only when the list has at least one entry per subset; a
         // shorter list is skipped entirely rather than applied in part. An entry of the wrong
         // type makes its cast throw.
         if (m_oListSubsetLabels.Count >= m_pesgo.PeData.Subsets)
         {
            for (int s = 0; s < m_pesgo.PeData.Subsets; s++)
            {
               m_pesgo.PeString.SubsetLabels[s] = (string)m_oListSubsetLabels[s];
            }
         }
         if (m_oListSubsetColors.Count >= m_pesgo.PeData.Subsets)
         {
            for (int s = 0; s < m_pesgo.PeData.Subsets; s++)
            {
               m_pesgo.PeColor.SubsetColors[s] = (System.Drawing.Color)m_oListSubsetColors[s];
            }
         }
         // The baseline Y is MinYCoordinate truncated to int, e.g. -130.0 becomes -130, with X set
         // to 0.
         ClearoutDefaultData(0, (int)m_dMinYCoordinate_dBm);
         m_pesgo.PeString.MainTitle = m_strTitle;
         m_pesgo.PeString.SubTitle = m_strSubTitle;
         m_pesgo.PeString.YAxisLabel = m_strYAxisLabel;
         m_pesgo.PeString.XAxisLabel = m_strXAxisLabel;
         pecommon.SetQuickStyle(PeCommon.BackgroundStyle.Chart112);
         pecommon.PlotOptions(false);
         pecommon.SetFonts();
         pecommon.SetLegendStyle(Pridetix.ProEssentials.Enums.LegendStyle.OneLine);
         pecommon.SetCursorPrompting(true, Pridetix.ProEssentials.Enums.CursorPromptLocation.Right);
         pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowROI);
         // The bottom title gets a blank placeholder; the IWDeltaTrace override overwrites it with
         // start and stop text.
         m_pesgo.PeString.MultiBottomTitles[0] = "  ";
      }


   }//end class

}
