using System;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Sleuth
{
	/// <summary>
	/// Page helper of the PDF report: a page title, and boxes whose contents are drawn relative to
	/// the box (BeginBox moves the origin inside the box, EndBox moves it back).
	/// </summary>
	public class Base
	{
		XGraphicsState m_oBoxState;
		XFont m_fontTitle = new XFont("Verdana", 16, XFontStyleEx.Bold);
		XFont m_fontBoxTitle = new XFont("Verdana", 10, XFontStyleEx.Bold);

		static Base()
		{
			// PDFsharp finds no fonts of its own outside Windows: the DejaVu fonts stand in.
			if (GlobalFontSettings.FontResolver == null && Environment.OSVersion.Platform == PlatformID.Unix)
				GlobalFontSettings.FontResolver = new DejaVuFontResolver();
		}

		public void DrawTitle(PdfDocument document, PdfPage page, XGraphics gfx, string strTitle)
		{
			gfx.DrawString(strTitle, m_fontTitle, XBrushes.DarkSlateGray, new XRect(0, 20, page.Width.Point, 30), XStringFormats.Center);
			gfx.DrawString(document.Info.Title, m_fontBoxTitle, XBrushes.Gray, new XRect(0, page.Height.Point - 40, page.Width.Point, 20), XStringFormats.Center);
		}

		/// <summary>
		/// Frames the box (its title above it) and puts the drawing origin 20 points right of and
		/// 30 points below the box's top left corner.
		/// </summary>
		public void BeginBox(XGraphics gfx, string strTitle, int x, int y, int w, int h)
		{
			gfx.DrawRoundedRectangle(XPens.DarkSlateGray, x, y, w, h, 10, 10);
			if (strTitle != "")
				gfx.DrawString(strTitle, m_fontBoxTitle, XBrushes.DarkSlateGray, x + 20, y + 15);
			m_oBoxState = gfx.Save();
			gfx.TranslateTransform(x + 20, y + 30);
		}

		public void EndBox(XGraphics gfx)
		{
			gfx.Restore(m_oBoxState);
		}

		class DejaVuFontResolver : IFontResolver
		{
			const string FontFolder = "/usr/share/fonts/truetype/dejavu/";

			public FontResolverInfo ResolveTypeface(string strFamilyName, bool bIsBold, bool bIsItalic)
			{
				string strFace = (strFamilyName.StartsWith("Courier") ? "DejaVuSansMono" : "DejaVuSans") + (bIsBold ? "-Bold" : "");
				return File.Exists(FontFolder + strFace + ".ttf") ? new FontResolverInfo(strFace, false, bIsItalic) : null;
			}

			public byte[] GetFont(string strFaceName)
			{
				return File.ReadAllBytes(FontFolder + strFaceName + ".ttf");
			}
		}
	}
}
