/*
 * Sets up a full-spectrum chart with fixed titles, axis labels, three colored subsets and one data
 * point per scan bin, then builds it at once. Recreate overlays saved properties, skipping any
 * that hold their "not saved" markers, and then rebuilds the chart. Both live-update overrides
 * return the base result unchanged. CreateChart does the shared creation step and then loads zero
 * data.
 */
using System;
using System.Drawing;


using Pridetix.ProEssentials;
using Pridetix.ProEssentials.Enums;
using Pridetix.ProEssentials.Properties;

using CalvaTro;
using My;

namespace RaldaVan
{
    #region TEMPLATE CLASS SAMPLE

    public class Sleuth_Template : BasicFullSpectrum
    {
        #region ***Constructor
        public Sleuth_Template()
        {
            // Each title and label string goes both to the chart control's display property and to
            // its BRAVATIX_ field, so Recreate later overrides only the fields whose saved value
            // is present.
            PeString.MainTitle = BRAVATIX_ChartTitle = "Template";  //<-- change wording (example)
            PeString.SubTitle = BRAVATIX_ChartSubtitle = "";  //ditto
            PeString.XAxisLabel = BRAVATIX_XAxisLabel = "Frequency";  //ditto
            PeString.YAxisLabel = BRAVATIX_YAxisLabel = "Signal Strength (dBm)";  //ditto
            // Subsets 0, 1 and 2 each get their own color in the SubsetColors lines below.
            BRAVATIX_NSubsets = 3;  //example
            BRAVATIX_NDataPoints = DataGlobals.PointsPerScan;


            //CUSTOM COLORS -- BEGIN  ADD ADDITONAL LINES AS NECESSARY -------------------^
            PeColor.SubsetColors[0] = Color.FromArgb(255, 0, 0);  //RED   
            PeColor.SubsetColors[1] = Color.FromArgb(0, 255, 0);  //GREEN
            PeColor.SubsetColors[2] = Color.FromArgb(0, 0, 255);  //BLUE



            //CHART SPECIFIC
            //instance vars
            MaxYCoordinate = -1;

            // Every property above is assigned before the chart is built.
            CreateChart();
        }
        #endregion

        #region ***Save / recreate to disk
        public virtual void Recreate(InitialProperties props)
        {

            //MODIFY AS NEEDED, but standardize carefully -------------------^
            if (props.PropChartingMode != ChartingMode.Unknown)
                this.ThisChartingMode = props.PropChartingMode;

            // "<empty>" means no saved value; the match ignores case, so "<EMPTY>" is skipped too
            // and the constructor's default stays.
            if (!props.PropChartTitle.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_ChartTitle = props.PropChartTitle;

            if (!props.PropChartSubtitle.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_ChartSubtitle = props.PropChartSubtitle;

            if (!props.PropXAxisLabel.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_XAxisLabel = props.PropXAxisLabel;

            if (!props.PropYAxisLabel.Equals("<empty>", System.StringComparison.OrdinalIgnoreCase))
                BRAVATIX_YAxisLabel = props.PropYAxisLabel;

            // -99 means the count was not saved; any other number replaces the current one.
            if (props.PropNDataPoints != -99)
                BRAVATIX_NDataPoints = props.PropNDataPoints;

            if (props.PropNSubsets != -99)
                BRAVATIX_NSubsets = props.PropNSubsets;
            
            
            
            // Rebuilds the chart once all overrides are applied.
            CreateChart();
        }
        #endregion


        #region ***LIVE UPDATE DATA
        public override bool UpdateData_Test()
        {
            bool b_val = base.UpdateData_Test();

            return b_val;
        }
        #endregion

        #region ***ZERO UPDATE DATA
        public override bool UpdateData_Zero()
        {
            bool b_val = base.UpdateData_Zero();

            return b_val;
        }
        #endregion

        /// <summary>
        /// Does nothing if the control is already disposed; otherwise runs the common creation and
        /// then resets the data through UpdateData_Zero.
        /// </summary>
        public void CreateChart()
        {
            //no (manual) Paint event here!  Create means *new* chart.

            if (IsDisposed)
                return;

            CreateChartCommon_I();

            UpdateData_Zero();
        }


    }
    #endregion
}
