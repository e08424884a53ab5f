// Stand-in for the commercial barcode SDK (Neodynamic.SDK.BarcodeProfessional) that 114's
// BaseBarcodeTemplateItem draws its Code 128 images with. It holds the members that item calls and
// hands the drawing on to ZXing.Net: bars BarHeight high (in BarcodeUnit, at 96 dpi), one pixel a
// module, the code as text below them. The licence owner and key are only kept.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Neodynamic.SDK
{
	public enum Symbology { Code128 }

	public enum Code128 { Auto }

	public enum BarcodeUnit { Inch, Cm, Mm, Pixel }

	public class BarcodeProfessional
	{
		private const float Dpi = 96f;
		private const int TextHeight = 15;

		public static string LicenseOwner;
		public static string LicenseKey;

		private Symbology symbology = Symbology.Code128;
		private Code128 code128CharSet = Code128.Auto;
		private BarcodeUnit barcodeUnit = BarcodeUnit.Inch;
		private bool autoSize = true;
		private string code = string.Empty;
		private double barHeight = 1;

		public Symbology Symbology { get { return symbology; } set { symbology = value; } }
		public Code128 Code128CharSet { get { return code128CharSet; } set { code128CharSet = value; } }
		public BarcodeUnit BarcodeUnit { get { return barcodeUnit; } set { barcodeUnit = value; } }
		public bool AutoSize { get { return autoSize; } set { autoSize = value; } }
		public string Code { get { return code; } set { code = value ?? string.Empty; } }
		public double BarHeight { get { return barHeight; } set { barHeight = value; } }

		public Image GetBarcodeImage()
		{
			int bars = Math.Max(1, ToPixels(barHeight));
			if (code.Length == 0)
				return new Bitmap(1, bars + TextHeight);
			BarcodeWriter writer = new BarcodeWriter();
			writer.Format = BarcodeFormat.CODE_128;
			writer.Options = new EncodingOptions { Height = bars + TextHeight, Width = 0, PureBarcode = false };
			return writer.Write(code);
		}

		private int ToPixels(double value)
		{
			switch (barcodeUnit)
			{
				case BarcodeUnit.Cm: return (int)Math.Round(value / 2.54 * Dpi);
				case BarcodeUnit.Mm: return (int)Math.Round(value / 25.4 * Dpi);
				case BarcodeUnit.Pixel: return (int)Math.Round(value);
				default: return (int)Math.Round(value * Dpi);
			}
		}
	}
}
