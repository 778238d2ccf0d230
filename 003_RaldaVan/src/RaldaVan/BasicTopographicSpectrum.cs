using Pridetix.ProEssentials.Enums;
using CalvaTro;

namespace RaldaVan
{
    /// <summary>
    /// Topographic map across the Sleuth scan: one column per scan bin, X in Hz from
    /// CalibStartFreq to CalibEndFreq, with optional channel lines.
    /// </summary>
    public abstract class BasicTopographicSpectrum : BasicTopographicChannels
    {
        /// <summary>
        /// Read each time the channel lines are drawn.
        /// </summary>
        public bool IsChannelLinesVisible { get; set; } = true;

        public BasicTopographicSpectrum()
        {
            BRAVATIX_XAxisLabel = "Frequency";
            BRAVATIX_YAxisLabel = "Signal Strength (dBm)";
            pecommon.SetXScalingMode(ManualScaleControl.MinMax, DataGlobals.CalibStartFreq, DataGlobals.CalibEndFreq);
        }

        /// <summary>
        /// The same X the live update gives point p: one step of the X range per point from the
        /// calibration start plus 1 MHz.
        /// </summary>
        protected override float PointX_I(int iPoint)
        {
            double dStep = (PeGrid.Configure.ManualMaxX - PeGrid.Configure.ManualMinX) / PeData.Points;
            return (float)(DataGlobals.CalibStartFreq + 1000000 + iPoint * dStep);
        }
    }
}
