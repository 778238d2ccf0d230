/*
 * Draws a fading spectrum map. Columns are frequency bins and rows are signal-strength levels. On
 * each scan every cell dims by one, and in each column the cell at that scan's level brightens by
 * 4, capped at 63. UpdateData converts the row (for AirSleuthPro it first normalizes raw values),
 * rebuilds the chart when the point count changes, and fills X and Z through PrepareXZData_I and Y
 * through PrepareYData_I. It then sends all three arrays and, for AirSleuthPro, draws channel
 * lines. Other apps leave the chart untouched. Recreate adds start and stop frequency titles.
 */
using System;
using System.Linq;
using System.Drawing;
using CalvaTro;


namespace RaldaVan
{    
	public class TopoSpectrum: BasicHeatmap2
	{
        /// <summary>
        /// Default title, with 100 columns and 100 rows suggested.
        /// </summary>
        public TopoSpectrum() : base("Topographic Spectrum","",100,100)
		{
		}
        public TopoSpectrum(string strTitle, string strSubTitle, int iSuggestedNCols, int iSuggestedNRows)
            : base(strTitle, strSubTitle, iSuggestedNCols, iSuggestedNRows)
		{
		}


        /// <summary>
        /// After the base rebuild, sets subset colour 0 to black and writes the start and stop
        /// frequencies in MHz as the bottom title. For example, a start of 2400000000 Hz formats as
        /// "Start: 2400 MHz", and 2412500000 Hz as "Start: 2412.5 MHz". CommitProperties applies
        /// the changes.
        /// </summary>
        public override void Recreate(InitialProperties props)
        {
            base.Recreate(props);

            PeColor.SubsetColors[0] = Color.FromArgb(0, 0, 0);

            string strF1 = "";
            string strF2 = "";
            strF1 = "Start: " + string.Format("{0:#.#} MHz", DataGlobals.PerceivedStartFrequency / 1000000.0);
            strF2 = "Stop: " + string.Format("{0:#.#} MHz", DataGlobals.PerceivedEndFrequency / 1000000.0);
            PeString.MultiBottomTitles[0] = strF1 + "||" + strF2;
            PeString.MultiBottomTitles[1] = " ";

            CommitProperties();
        }

        /// <summary>
        /// For row r and column c the index is r * cols + c. X is bin c converted to Hz over the
        /// perceived start-to-end range, and Z is r + 1, so every row repeats the same frequency
        /// axis. It also stores the column count used by PrepareYData_I.
        /// </summary>
        public void PrepareXZData_I(int iNBuckets)
        {
            CountTargetCols = iNBuckets;
            int i = 0;

            for (int r = 0; r < CountTargetRows; r++)
            {
                i = 0;
                for (int c = 0; c < CountTargetCols; c++)
                {
                    int j = i + r * CountTargetCols;
                    // Passes PeData.Points as the bin count; UpdateData keeps it equal to
                    // iNBuckets.
                    MyXData[j] = (float)Helpers.BinToHz_I(c, PeData.Points, DataGlobals.PerceivedStartFrequency, DataGlobals.PerceivedEndFrequency);                    
                    MyZData[j] = r+1;
                    i++;
                }
            }

            return;
        }

        /// <summary>
        /// Dim for initial march, Brighten for most recent
        /// </summary>
        /// <param name="iNBuckets"></param>
        private void PrepareYData_I(float [] afRowOfRawData, int iNBuckets)
        {
            // Only cells at 1 or more are decremented, so values do not go below 0. A cell
            // brightened once to 4 fades back to 0 after four further scans without a hit.
            CountTargetCols = iNBuckets;
            int i = 0;
            int iTmp = 0;

            // dim the existing data
            for (int r = 0; r < CountTargetRows; r++)
            {
                i = 0;
                for (int c = 0; c < CountTargetCols; c++)
                {
                    int j = i + r * CountTargetCols;
                    if (MyYData[j] >= 1)
                    {
                        MyYData[j]--;
                    }
                    i++;
                }
            }

            //Brighten the latest row
            i = 0;
            iTmp = 0;
            for (int c = 0; c < CountTargetCols; c++)
            {
                // Each column's level comes from the negated, truncated input value through an
                // app-specific conversion. For any other app the method returns after dimming, so
                // nothing is brightened.
                switch (DataGlobals.ThisApp)
                {
                    case WhichAppIsRunning.PAWS4400:
                        {
                            iTmp = Helpers.SignalStrength_DbmToRaw_IW1800(-1 * (int)afRowOfRawData[c]);
                            break;
                        }
                    case WhichAppIsRunning.AirSleuthPro:
                        {
                            iTmp = Helpers.SignalStrength_DbmToRaw_Sleuth_Topo(-1 * (int)afRowOfRawData[c]);
                            break;
                        }
                    default: return; // we break up top for the 2 cases we want to handle
                }
                // Levels at or past the row count clamp to the top row; with 100 rows, a level of
                // 130 goes to row 99.
                if (iTmp >= this.CountTargetRows)
                {
                    iTmp = CountTargetRows - 1;
                }

                int j = i + iTmp * CountTargetCols;
                // Repeated hits add 4 each time, up to 63; for example, 61 becomes 63, not 65.
                MyYData[j] += 4.0f;
                if (MyYData[j] > 63.0f)
                { MyYData[j] = 63.0f; }
                i++;
            }

            return;
        }

        /// <summary>
        /// Copies the integer samples into a float array and defers to the float overload.
        /// </summary>
        public void UpdateData(int[] aiRowOfRawData, int iNElems)
        {
            float[] afRowOfRawData = new float[iNElems];
            for (int i = 0; i < iNElems; i++)
            {
                afRowOfRawData[i] = (float)aiRowOfRawData[i];
            }

            UpdateData(afRowOfRawData, iNElems);
            return;
        }

        public void UpdateData(float [] afRowOfRawData, int iNElems)
        {
            if (IsDisposed == true) 
			{ return; }

            try
            {
                // need to recreate?
                if (iNElems != PeData.Points)
                {
                    PeData.Points = iNElems;
                    CreateChart();
                }

                // convert data to proper scales
                switch (DataGlobals.ThisApp)
                {
                    case WhichAppIsRunning.PAWS4400:
                        {
                            PrepareXZData_I(iNElems);
                            PrepareYData_I(afRowOfRawData, iNElems);
                            break;
                        }
                    case WhichAppIsRunning.AirSleuthPro:
                        {
                            // from the raw, normalize to dbm
                            // raw data is negative dBm so scaling is in the unsigned domain
                            int iMaxInputOffset = -20;
                            int iMaxAllowedOutput = -115;
                            int iMinAllowedOutput = 180;
                            float fTmp = 0;
                            for (int i = 0; i < iNElems; i++)
                            {
                                fTmp = (float)Helpers.SignalStrength_RawToDbm_Generic(afRowOfRawData[i], iMaxInputOffset, iMaxAllowedOutput, iMinAllowedOutput);

                                afRowOfRawData[i] = (-1 * fTmp);
                            }
                            PrepareXZData_I(iNElems);
                            PrepareYData_I(afRowOfRawData, iNElems);
                            break;
                        }
                    default: return; // we break up top for the 2 cases we want to handle
                }

                // Sends m_nTotalPoints entries of each array; that count comes from the base
                // class.
                Pridetix.ProEssentials.Api.PEvset(
                    PeSpecial.HObject,
                    (int)Pridetix.ProEssentials.Enums.PEP.faXData,
                    MyXData,
                    m_nTotalPoints);

                Pridetix.ProEssentials.Api.PEvset(
                    PeSpecial.HObject,
                    (int)Pridetix.ProEssentials.Enums.PEP.faYDataPtr,
                    MyYData,
                    m_nTotalPoints);

                Pridetix.ProEssentials.Api.PEvset(
                    PeSpecial.HObject,
                    (int)Pridetix.ProEssentials.Enums.PEP.faZData,
                    MyZData,
                    m_nTotalPoints);

                // draw channel lines for the airsleuth case
                if (DataGlobals.ThisApp == WhichAppIsRunning.AirSleuthPro)
                {
                    // Channel lines are drawn only for AirSleuthPro, and only shown when
                    // IsChannelLinesVisible is set.
                    PeCommon.DrawChannelLines(this, 1, Color.FromArgb(255, 255, 255), 38, this.IsChannelLinesVisible, 1.0f);
                }
            }
            catch (Exception)
            { }
		}
	}
}    
