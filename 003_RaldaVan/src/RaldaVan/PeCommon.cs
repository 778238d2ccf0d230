using System;
using System.Drawing;
using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Look, interaction and scaling settings shared by every chart kind (graph, scientific graph,
    /// pie, 3-D), plus the heatmap row scaling and the 2.4 GHz channel lines.
    /// </summary>
    public class PeCommon
    {
        public enum DefaultFontSize { Medium }
        /// <summary>
        /// SimpleBars is the light look of the bar charts, Chart112 the dark look of the traces and
        /// maps (their labels and channel lines are white).
        /// </summary>
        public enum BackgroundStyle { SimpleBars, Chart112 }
        public enum ZoomMode { AllowNone, AllowROI }

        /// <summary>
        /// Graph annotation slots of the channel lines: a start and an end point per channel.
        /// </summary>
        private const int CHANNEL_LINES_FIRST_SLOT = 20;

        private PeControl m_oChart;
        private DefaultFontSize m_eDefaultFontSize;

        public PeCommon(PeControl oChart, DefaultFontSize eDefaultFontSize)
        {
            m_oChart = oChart;
            m_eDefaultFontSize = eDefaultFontSize;
        }

        public void SetQuickStyle(BackgroundStyle eStyle)
        {
            m_oChart.PeColor.QuickStyle = (eStyle == BackgroundStyle.Chart112) ? QuickStyle.DarkInset : QuickStyle.LightInset;
        }

        /// <summary>
        /// Which plotting methods the user may switch to: lines and points always, bars and areas
        /// only for bar-type charts.
        /// </summary>
        public void PlotOptions(bool bAllowBars)
        {
            PlotAllowItems oAllow = ((m_oChart as Pego) != null) ? ((Pego)m_oChart).PePlot.Allow
                : ((m_oChart as Pesgo) != null) ? ((Pesgo)m_oChart).PePlot.Allow
                : ((m_oChart as Pepco) != null) ? ((Pepco)m_oChart).PePlot.Allow : ((Pe3do)m_oChart).PePlot.Allow;
            oAllow.Line = true;
            oAllow.Point = true;
            oAllow.PointsPlusLine = true;
            oAllow.Bar = bAllowBars;
            oAllow.Area = bAllowBars;
        }

        public void SetFonts()
        {
            m_oChart.PeFont.FontSize = (FontSize)Enum.Parse(typeof(FontSize), m_eDefaultFontSize.ToString());
        }

        public void SetLegendStyle(LegendStyle eStyle)
        {
            m_oChart.PeLegend.Style = eStyle;
        }

        /// <summary>
        /// On, the X and Y values under the cursor are shown at eLocation.
        /// </summary>
        public void SetCursorPrompting(bool bPrompting, CursorPromptLocation eLocation)
        {
            m_oChart.PeUserInterface.Cursor.PromptTracking = bPrompting;
            m_oChart.PeUserInterface.Cursor.PromptStyle = bPrompting ? CursorPromptStyle.XYValues : CursorPromptStyle.None;
            m_oChart.PeUserInterface.Cursor.PromptLocation = eLocation;
        }

        /// <summary>
        /// AllowROI lets the user drag out a region (zoom in both directions).
        /// </summary>
        public void SetUserInterfaceAllow(ZoomMode eZoomMode)
        {
            m_oChart.PeUserInterface.Allow.Zooming = (eZoomMode == ZoomMode.AllowROI) ? AllowZooming.HorzAndVert : AllowZooming.None;
        }

        public void SetXScalingMode(ManualScaleControl eControl, double dMin, double dMax)
        {
            m_oChart.PeGrid.Configure.ManualScaleControlX = eControl;
            m_oChart.PeGrid.Configure.ManualMinX = dMin;
            m_oChart.PeGrid.Configure.ManualMaxX = dMax;
        }

        /// <summary>
        /// Applies to the chart's working Y axis.
        /// </summary>
        public void SetYScalingMode(ManualScaleControl eControl, double dMin, double dMax)
        {
            m_oChart.PeGrid.Configure.ManualScaleControlY = eControl;
            m_oChart.PeGrid.Configure.ManualMinY = dMin;
            m_oChart.PeGrid.Configure.ManualMaxY = dMax;
        }

        /// <summary>
        /// Scales a heatmap row in place from 0..fMaxInput onto the colour levels 0..63, times the
        /// user's slider factor: 0..255 in 64 steps as BandsHeatmap.ScaleYDataF does for dBm, so
        /// with fMaxInput 100 and factor 1, 50 gives 31.875 and 100 or more gives 63. The scaling is
        /// the same in every charting mode.
        /// </summary>
        public static void RescaleScanRowForHeatmapChartF(ChartingMode eChartingMode, float fSliderScalingFactor, float fMaxInput, ref float[] afScanRow, int iPointsPerScan)
        {
            for (int i = 0; i < iPointsPerScan; i++)
            {
                double d = afScanRow[i] * (100.0 / fMaxInput) * 2.55 * fSliderScalingFactor / BasicChannelHeatmap.SCALE_VAL_HEATMAP;
                afScanRow[i] = (float)Math.Max(BasicChannelHeatmap.MIN_VAL_HEATMAP, Math.Min(BasicChannelHeatmap.MAX_VAL_HEATMAP, d));
            }
        }

        /// <summary>
        /// Draws (or, with bVisible false, hides) a vertical line at the centre of each 2.4 GHz
        /// channel from iFirstChannel to 14 that lies in the chart's X range (in Hz). Each line
        /// rises from the bottom of the Y range over fHeightFraction of it, as a graph annotation
        /// of type iLineType ending in a LineContinue point.
        /// </summary>
        public static void DrawChannelLines(PeControl oChart, int iFirstChannel, Color clrLine, int iLineType, bool bVisible, float fHeightFraction)
        {
            double dMinY = oChart.PeGrid.Configure.ManualMinY;
            double dTopY = dMinY + fHeightFraction * (oChart.PeGrid.Configure.ManualMaxY - dMinY);
            oChart.PeAnnotation.Show = true;
            for (int iChannel = 1; iChannel <= DataGlobals.MAX_SUPPORTED_WIFI_CHANNELS; iChannel++)
            {
                int iSlot = CHANNEL_LINES_FIRST_SLOT + 2 * (iChannel - 1);
                double dHz = Helpers.WifiChannelCenterHz(iChannel);
                bool bShow = bVisible && iChannel >= iFirstChannel
                    && dHz >= oChart.PeGrid.Configure.ManualMinX && dHz <= oChart.PeGrid.Configure.ManualMaxX;
                oChart.PeAnnotation.Graph.X[iSlot] = dHz;
                oChart.PeAnnotation.Graph.Y[iSlot] = dMinY;
                oChart.PeAnnotation.Graph.Type[iSlot] = bShow ? iLineType : (int)GraphAnnotationType.NoSymbol;
                oChart.PeAnnotation.Graph.Color[iSlot] = clrLine;
                oChart.PeAnnotation.Graph.Text[iSlot] = "";
                oChart.PeAnnotation.Graph.X[iSlot + 1] = dHz;
                oChart.PeAnnotation.Graph.Y[iSlot + 1] = dTopY;
                oChart.PeAnnotation.Graph.Type[iSlot + 1] = bShow ? (int)GraphAnnotationType.LineContinue : (int)GraphAnnotationType.NoSymbol;
                oChart.PeAnnotation.Graph.Color[iSlot + 1] = clrLine;
                oChart.PeAnnotation.Graph.Text[iSlot + 1] = "";
            }
        }
    }
}
