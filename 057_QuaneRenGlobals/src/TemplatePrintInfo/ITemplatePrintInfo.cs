/*
 * Describes print templates for several printer kinds: an ITemplatePrintInfo carries page size,
 * three fonts, font ratios and printer type, and CreatePages fills Pages and BitmapPages. Each
 * page is a list of items that hold either a bitmap or a string with a font size.
 */
using System;
using System.Drawing;

namespace QuaneRen.Globals.TemplatePrintInfo
{
	/// <summary>
	/// Set through ITemplatePrintInfo.MeasureString; returns the drawn size of the text in the
	/// given font.
	/// </summary>
	public delegate SizeF MeasureStringDelegate(string msg, Font font);

	public struct FontRatioSize
	{
		public decimal RatioW;
		public decimal RatioH;
	}

	public struct FontRatio
	{
		public FontRatioSize MediumFontRatio;
		public FontRatioSize LargeFontRatio;
	}

	/// <summary>
	/// Aliases share values: Small and Normal equal SmallFont, Medium and Middle equal MediumFont,
	/// Large equals LargeFont.
	/// </summary>
	public enum FontSizeType
	{
		SmallFont	= 0
		, MediumFont	= 1
		, LargeFont		= 2
		, Small = SmallFont, Normal = SmallFont, Medium = MediumFont, Middle = MediumFont, Large = LargeFont
	}

	public interface ITemplatePrintInfo
	{
		PrinterType PrinterType { get; set; }
		PrinterColorType PrinterColorType { get; set; }
		int BellsCount { get; }
		
		Size PageSize { get; set; }
		Font PageFont { get; set; }
		Font PageMediumFont { get; set; }
		Font PageLargeFont { get; set; }
		FontRatio FontRatio { get; set; }
		
		bool IsTape { get; set; }
		int TextHeight { get; set; }
		MeasureStringDelegate MeasureString { get; set; }
		Bitmap[] BitmapPages { get; }
		ITemplatePrintInfoPage[] Pages { get; }
		void CreatePages();
		void CreatePages(float dpiX, float dpiY);
	}

	public interface ITemplatePrintInfoPage
	{
		ITemplatePrintInfoPageItem[] PageItems { get; }
	}

	/// <summary>
	/// Aliases map onto the six base kinds, for example TextLabel and TextItem equal String and
	/// Picture equals Bitmap.
	/// </summary>
	public enum PageItemType
	{
		Bitmap				= 0
		, String			= 1
		, Barcode			= 2
		, RotatedString		= 3
		, CompositeBitmap	= 4
		, Image				= 5
		, TextLabel = String, FormattedAsText = String, TextItem = String
		, Picture = Bitmap, BarcodeLabel = Barcode, BarCode = Barcode
		, RotatedTextLabel = RotatedString, CompositeItemBand = CompositeBitmap
	}

	public interface ITemplatePrintInfoPageItem
	{
		PageItemType PageItemType { get; }
		Bitmap BitmapItem { get; }
		string StringItem { get; }
		FontSizeType FontSizeType { get; }
	}

	public enum PrinterType
	{
		String		= 0,
		Bitmap		= 1,
		Combined	= 2,
		// Printers that lay pages out in character cells; only Standard (pixel layout) is
		// treated apart by the template.
		Facial		= 3,
		Dot			= 4,
		Lexmark_25xx = 5,
		Check		= 6,
		Standard	= Bitmap
	}

	/// <summary>
	/// Monochrome is an alias of BlackAndWhite, not a separate value.
	/// </summary>
	public enum PrinterColorType
	{
		GrayScale		= 0,
		BlackAndWhite	= 1,
		Color			= 2,
		Monochrome		= BlackAndWhite
	}
}
