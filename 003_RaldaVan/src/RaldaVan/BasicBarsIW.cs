/*
 * Wraps a chart control that it holds rather than derives from. CreateChart copies the titles,
 * labels and colour lists kept here into the control, zeroes its data, removes bar annotations and
 * applies the shared styles. CommitProperties then reinitializes the control, and subclasses push
 * their own values afterwards and commit again. FastRedraw repaints only the data, without a full
 * reinitialize, and both it and CommitProperties log failures instead of throwing.
 */
namespace RaldaVan
{
	using System;
	using System.Collections;
	using System.Drawing;
	using Pridetix.ProEssentials;
	using CalvaTro;

    public class BasicBarsIW {
		protected bool	m_bIsNewDaqSession;	
		public Pego		m_pego;
		protected ArrayList m_oListSubsetColors;
		protected ArrayList m_oListSubsetLabels;
		protected ArrayList m_oListPointLabels;
		protected PeCommon pecommon;

		/// <summary>
		/// Both constructors share this method. The field initializers for titles and axis labels
		/// run before it, so the title and subtitle passed in replace their empty defaults.
		/// </summary>
		private void CommonConstructor_I(Pego pego, string strTitle, string strSubTitle, PeCommon.DefaultFontSize eDefaultFontSize) {
			m_pego					= pego;
   			m_bIsNewDaqSession		= false;
			m_strTitle				= strTitle;
			m_strSubTitle			= strSubTitle;
			m_oListSubsetColors		= new ArrayList();
			m_oListSubsetColors.Clear();			
			m_oListSubsetLabels		= new ArrayList();
			m_oListSubsetLabels.Clear();			
			m_oListPointLabels		= new ArrayList();
			m_oListPointLabels.Clear();
			pecommon				= new PeCommon(m_pego, eDefaultFontSize);
	  }

		protected System.Random Rand_Num = new System.Random((int)DateTime.Now.Ticks);
		protected string m_strTitle			= "";
		protected string m_strSubTitle		= "";
		protected string m_strXAxisLabel	= "";
		protected string m_strYAxisLabel	= "";

		public BasicBarsIW(Pego pego, string strTitle, string strSubTitle, PeCommon.DefaultFontSize eDefaultFontSize) {
			CommonConstructor_I(pego, strTitle, strSubTitle, eDefaultFontSize);
		}

		public BasicBarsIW(Pego pego, string strTitle, string strSubTitle) {
			PeCommon.DefaultFontSize eDefaultFontSize = PeCommon.DefaultFontSize.Medium;
			CommonConstructor_I(pego, strTitle, strSubTitle, eDefaultFontSize);
		}

		public ArrayList SubsetColors {
			get { return m_oListSubsetColors; }
			set {
				    // Assigning the list already held skips the Clear, so its entries survive; any
				    // other list empties the old one first.
				    if (!object.ReferenceEquals(m_oListSubsetColors, value)) {
				        m_oListSubsetColors.Clear();
				    }
				    m_oListSubsetColors = value;
			}
		}
        public ArrayList SubsetLabels {
			get { return m_oListSubsetLabels; }
			set {
			        // The old list is emptied before the new one is stored, even when value is
			        // that same list, which then ends up empty; PointLabels follows the same rule.
			        m_oListSubsetLabels.Clear();
			        m_oListSubsetLabels = value;
			}
        }
        public ArrayList PointLabels {
			get { return m_oListPointLabels; }
			set {
			        m_oListPointLabels.Clear();
			        m_oListPointLabels = value;
			}
        }
        /// <summary>
        /// These counts read and write the control directly. CreateChart and UpdateChart size their
        /// arrays from them, so a change takes effect on the next rebuild.
        /// </summary>
        public int NSubsets {
			get { return m_pego.PeData.Subsets; }
			set { m_pego.PeData.Subsets = value; }
        }
        public int NDataPoints {
			get { return m_pego.PeData.Points; }
			set { m_pego.PeData.Points = value; }
        }
        public string Title {
			// Getters read the control, while setters write both the control and the field.
			// CreateChart rewrites the control from the field, so a title set directly on the
			// control is lost on rebuild.
			get { return m_pego.PeString.MainTitle; }
			set { m_pego.PeString.MainTitle = m_strTitle = value; }
        }
        public string SubTitle {
			get { return m_pego.PeString.SubTitle; }
			set { m_pego.PeString.SubTitle = m_strSubTitle = value; }
        }
        public string XAxisLabel {
			get { return m_pego.PeString.XAxisLabel; }
			set { m_pego.PeString.XAxisLabel = m_strXAxisLabel = value; }
        }
        public string YAxisLabel {
			get { return m_pego.PeString.YAxisLabel; }
			set { m_pego.PeString.YAxisLabel = m_strYAxisLabel = value; }
        }
		public bool NewDaqSession {
			get { return m_bIsNewDaqSession; }
			set {
					m_bIsNewDaqSession = value; 
					// Starting a new session also marks the global scan as not yet begun; setting
					// the flag to false leaves that global alone.
					if (m_bIsNewDaqSession) {
							DataGlobals.HasScanOfficiallyBegun = false; 
					}
			}
		}
        public void ResetPointLabels() {
			// Labels are copied only when the list has at least one per point; a shorter list
			// leaves the control's labels unchanged.
			if (m_oListPointLabels.Count >= m_pego.PeData.Points) {
				for (int i = 0; i < m_pego.PeData.Points; i++) {
					m_pego.PeString.PointLabels[i] = (string)m_oListPointLabels[i];
				}
			}
        }
        public void ClearoutDefaultData() {
			float[]	x1, x2;
			// Both arrays are Subsets*Points long and indexed i*Points+j, and they are written as
			// the X and Y data.
			x1 = new Single[m_pego.PeData.Subsets * m_pego.PeData.Points];
			x2 = new Single[m_pego.PeData.Subsets * m_pego.PeData.Points];
			for(int i = 0; i < m_pego.PeData.Subsets; i++) {
			    for(int j = 0; j < m_pego.PeData.Points; j++) {
			        x1[i * m_pego.PeData.Points + j] = 0;
			        x2[i * m_pego.PeData.Points + j] = 0;
			    }
			}
			Api.PEvset(m_pego.PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData_FLOAT, x1, (m_pego.PeData.Subsets * m_pego.PeData.Points));
			Api.PEvset(m_pego.PeSpecial.HObject, (int)EsetSingleDataPropertyX.SubsetData2_FLOAT, x2, (m_pego.PeData.Subsets * m_pego.PeData.Points));
        }
        public void CommitProperties() {
			if (m_pego.IsDisposed) {
			    return;
			}
			try {
				m_pego.PeFunction.Reinitialize();
			}
			catch (System.Exception ex) {
				frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Red, ex.Message.ToString());
 			}
        }
        public void FastRedraw() {
			if (m_pego.IsDisposed) {
			    return;
			}
			try {
				// With 3 subsets of 12 points, 36 values are reset before the control is
				// invalidated for repaint.
				int nfd = m_pego.PeData.Subsets * m_pego.PeData.Points;	// num-floats-to-draw
				m_pego.PeFunction.PartialResetImage(0, nfd); 
				m_pego.Invalidate();
			}
			catch (System.Exception ex) {
					frmLogText.CrossThreadMethod_LogTextEvent(System.Drawing.Color.Red, ex.Message.ToString());
			}
        }
        public virtual void CreateChart() {
			int i, j;
			// Each copy step runs only when its list covers every subset; otherwise the control
			// keeps its current labels or colours.
			if (m_oListSubsetLabels.Count >= m_pego.PeData.Subsets) {
				for (i = 0; i < m_pego.PeData.Subsets; ++i) {
					m_pego.PeString.SubsetLabels[i] = (string)m_oListSubsetLabels[i];
				}
			}
			if (m_oListSubsetColors.Count >= m_pego.PeData.Subsets) {
				for (i = 0; i < m_pego.PeData.Subsets; ++i) {
					m_pego.PeColor.SubsetColors[i] = (System.Drawing.Color)m_oListSubsetColors[i];
				}
			}
			// This loop reads one colour per subset, so it only runs when the SubsetColors
			// list has at least Subsets entries.
			if (m_oListSubsetColors.Count >= m_pego.PeData.Subsets)
			for (i = 0; i < m_pego.PeData.Subsets; ++i) {
				for (j = 0; j < m_pego.PeData.Points; ++j) {
					m_pego.PeColor.PointColors[i, j] = (System.Drawing.Color)m_oListSubsetColors[i];
				}
			}
			// Point labels and data are reset and bar annotations removed on every rebuild, so
			// annotations have to be drawn again afterwards.
			ResetPointLabels();
			ClearoutDefaultData();
			Annotations oAnnotations = new Annotations(m_pego);
			oAnnotations.RemoveAllBarAnnotations();


			// add primary title: --------------------------------------
			m_pego.PeString.MainTitle	= m_strTitle;
			m_pego.PeString.SubTitle	= m_strSubTitle;
			m_pego.PeString.YAxisLabel	= m_strYAxisLabel;
			m_pego.PeString.XAxisLabel	= m_strXAxisLabel;

			pecommon.SetQuickStyle(PeCommon.BackgroundStyle.SimpleBars);
			pecommon.PlotOptions(true);
			pecommon.SetFonts();
			pecommon.SetLegendStyle(Pridetix.ProEssentials.Enums.LegendStyle.OneLine);
			pecommon.SetCursorPrompting(false, Pridetix.ProEssentials.Enums.CursorPromptLocation.Right);
			pecommon.SetUserInterfaceAllow(PeCommon.ZoomMode.AllowNone);

			m_pego.PeString.MultiBottomTitles[0] = "  ";

			// Reinitializes the control so the settings above take effect; subclasses call it
			// again after their own changes.
			CommitProperties();
        }
    }  // class BasicBarsIW
}  // namespace RaldaVan
