/*
 * Builds a multi-page PDF report from the main form's charts. It first makes every chart refresh
 * and save itself as a PNG file, then adds one page for the best-channel grid and one page per
 * saved chart image, each with a title and a framed box drawn by the inherited DrawTitle, BeginBox
 * and EndBox helpers. Pages appear in the order the draw calls run. The finished document stays in
 * a static field and is written to disk only when a filename is given.
 */
using System.Collections;
using System.IO;
using CodeVendor.Controls;
using CalvaTro;
using GridBRAVATIX;
using BRAVATIX_ComponentBinding;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Sleuth
{
	public class CreateReport : Base
	{
		/// <summary>
		/// Static, so it is shared by all instances; each new report replaces it.
		/// </summary>
		static internal PdfDocument m_PdfDocument;
		/// <summary>
		/// Used only for the optional description lines under each chart image.
		/// </summary>
		PdfSharp.Drawing.XFont m_fontDefault;

		/// <summary>
		/// The charts must be saved to PNG before any DrawChart call, because DrawChart reads those
		/// files by name.
		/// </summary>
		public CreateReport(string strFilename, BestChannelGridCtrl ctrlBestChannel)
		{
			frmMain.m_MainForm.ForceAllChartsToBeUpdated();
			frmMain.SaveAllChartsToFile();

			m_PdfDocument = new PdfDocument();
			m_PdfDocument.Info.Title = "2.4 GHz Spectrum Analysis & 802.11 Network Discovery";
			m_PdfDocument.Info.Author = "AirSleuth :: Example Labs, LLC";
			m_PdfDocument.Info.Subject = "";
			m_PdfDocument.Info.Keywords = "";

			m_fontDefault = new PdfSharp.Drawing.XFont("Verdana", 12, XFontStyleEx.Regular);

			// Handed to DrawChart as the description lines; it stays empty here, so no text is
			// drawn under the charts.
			ArrayList alist = new ArrayList();
			alist.Clear();
			this.DrawGridOfBestChannels(m_PdfDocument, m_PdfDocument.AddPage(), "Best Wi-Fi Channel", ctrlBestChannel);
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameBestChannelHeatmap, "Best Wi-Fi Channel Heatmap", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameFullSpectrum, "Spectrum Trace View", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameHeatmap, "Heatmap Timecourse", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameChannelSpectrogram, "Channel Spectrogram View", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameDifferentialSpectrum, "Differential Spectrum View", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameTopographicSpectrum, "Topographic Spectrum View", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameTopographicChannels, "Topographic Channels View", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameChannelPieChart, "Channel Pie Chart", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameDifferentialChannels, "Differential Channels", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameRssTimecourse, "Collective RF Timecourse", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameChannelTimecourse, "Channel Timecourse", alist); alist.Clear();
			this.DrawChart(m_PdfDocument, m_PdfDocument.AddPage(), frmMain.PngFilenameSelectSpectrum, "Selectable Spectrum Trace View", alist); alist.Clear();

			// With an empty filename the document is built but not saved. Save failures are
			// rethrown to the caller.
			if (strFilename != "")
			{
				try { m_PdfDocument.Save(strFilename); }
				catch (System.Exception) { throw; }
			}
		}

		/// <summary>
		/// Reads the grid control's visible rows: cell 0 is the channel and cell 1 is its relative
		/// value. Each row becomes one monospaced line, 15 units below the one before.
		/// </summary>
		public void DrawGridOfBestChannels(PdfSharp.Pdf.PdfDocument document, PdfSharp.Pdf.PdfPage page, string strTitle, GridBRAVATIX.BestChannelGridCtrl gl)
		{
			ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgrid = gl.OurDataView;
			System.Data.DataTable dtable = gl.OurDataTable;
			int y = 10;
			int height = 15;
			PdfSharp.Drawing.XGraphics gfx = XGraphics.FromPdfPage(page);
			PdfSharp.Drawing.XFont fontMini = new XFont("Courier New", 12, XFontStyleEx.Regular);

			this.DrawTitle(document, page, gfx, strTitle);

			int rowcount = 0;
			foreach (System.Windows.Forms.DataGridViewRow row in dgrid.Rows)
				rowcount++;

			// 4 blanks for the header
			int boxheight = (rowcount + 4) * height;
			// The box grows with the row count. For example, 11 rows give (11 + 4) * 15 = 225.
			this.BeginBox(gfx, "Channel   |   Relative 'Best' Units", 10, 60, 600, boxheight);
			y = 10;
			foreach (System.Windows.Forms.DataGridViewRow row in dgrid.Rows)
			{
				string strId = row.Cells[0].Value.ToString();
				string strBestness = row.Cells[1].Value.ToString();
				// Both values pass through FixedStringLength with length 2, so each line keeps the
				// same layout in Courier New.
				strId = CalvaTro.Helpers.FixedStringLength(strId, 2);
				strId.PadLeft(16, ' ');
				strBestness = CalvaTro.Helpers.FixedStringLength(strBestness, 2);
				string strData = string.Format("                            {0}   |   {1}",
					strId, strBestness);
				gfx.DrawString(strData, fontMini, PdfSharp.Drawing.XBrushes.DarkSlateGray, new XPoint(0, y));
				y += height;
			}
			this.EndBox(gfx);
		}

		/// <summary>
		/// Draws the title and box, places the chart image, then writes each description line below
		/// it. If the PNG file is missing, the page keeps only the title and box.
		/// </summary>
		public void DrawChart(PdfSharp.Pdf.PdfDocument document, PdfSharp.Pdf.PdfPage page, string strPngFilename, string strTitle, ArrayList astrDescription)
		{
			int y = 10;
			int height = 15;

			PdfSharp.Drawing.XImage imgElement = null;
			PdfSharp.Drawing.XGraphics gfx = XGraphics.FromPdfPage(page);
			this.DrawTitle(document, page, gfx, strTitle);

			this.BeginBox(gfx, "", 0, 60, 610, 280);

			// The existence check and the load run under the shared lock, so another thread
			// holding the same lock cannot act between them.
			lock (DataGlobals.SyncThreads)
			{
				if (!File.Exists(strPngFilename)) return;

				imgElement = XImage.FromFile(strPngFilename);
			}

			double w = DataGlobals.PdfChartWidth;
			double h = DataGlobals.PdfChartHeight;

			gfx.DrawImage(imgElement, -10, -20, w, h);
			this.EndBox(gfx);

			// free up the instance to the image object
			imgElement.Dispose();

			// Description text starts 110 units below the chart height. For example, h = 400 gives
			// y = 510, then 525, and so on.
			y = 10 + 100 + (int)h;
			foreach (string strLine in astrDescription)
			{
				gfx.DrawString(strLine, m_fontDefault, PdfSharp.Drawing.XBrushes.DarkSlateGray, new XPoint(0, y));
				y += height;
			}
		}
	}
}
