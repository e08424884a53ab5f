/*
 * Represents one row of a printed cheque page, built from the template items that occupy that row.
 * The constructor decides the row kind: the first picture, barcode, rotated label or composite
 * band it meets makes the row that single item, and otherwise the row is text made of all its
 * items. CreatePageItem must run before StringItem or BitmapItem are read. It first joins the
 * items into a padded, width-limited string, then either takes a bitmap from the single graphic
 * item or draws the string one character per cell onto a white bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
	/// <summary>
	/// Page item of a printed page.
	/// </summary>
	internal class ChequePrinterPageItem: ITemplatePrintInfoPageItem
    {
		#region Private

        private static byte RgbToGray(byte r, byte g, byte b)
        {
            return Convert.ToByte((r*0.30) + (g*0.59) + (b*0.11));
        }
        /// <summary>
		/// Create BitmapItem for printing
		/// </summary>
		private void GenerateBitmapPageItem(float dpiX, float dpiY)
		{
            // Graphic rows use the bitmap their single item yields for this row; if that data is
            // not a Bitmap, bitmapResult stays null and BitmapItem later throws.
            if (PageItemType == PageItemType.Picture)
            {
                bitmapResult = pageItemComponents[0].GetItemDataInTextPosition(pageItemHeightPosition) as Bitmap;
                return;
            }
            if (PageItemType == PageItemType.CompositeItemBand)
            {
                bitmapResult = pageItemComponents[0].GetItemDataInTextPosition(pageItemHeightPosition) as Bitmap;
                return;
            }
            if (PageItemType == PageItemType.BarcodeLabel || PageItemType == PageItemType.RotatedTextLabel)
            {
                bitmapResult = pageItemComponents[0].GetItemDataInTextPosition(pageItemHeightPosition) as Bitmap;
                return;
            }
            // Text rows get one cell per character of the row width: 32 characters in 12-pixel
            // cells give a bitmap 384 pixels wide and one cell high.
            bitmapResult = new Bitmap(maxLength*symbolSize.Width, symbolSize.Height);
            bitmapResult.SetResolution(dpiX, dpiY);

			// With no components the bitmap is returned without being filled or drawn on.
			if (pageItemComponents.GetLength(0) == 0) return;
			
			Graphics bitmapGraphics = Graphics.FromImage(bitmapResult);
			try
			{
				// Clear bitmap first.
				bitmapGraphics.FillRectangle(
					new SolidBrush(Color.White),
					new Rectangle(0, 0, bitmapResult.Width, bitmapResult.Height));

				// Create
				for (int i = 0; i < StringItem.Length; i ++)
				{
					// Each character sits in its own fixed cell, vertically centred, so columns
					// line up regardless of glyph widths; every character is drawn with the
					// default font, and StringItem must already be built.
					Rectangle charPosition = new Rectangle(new Point(i*symbolSize.Width, 0), symbolSize);
					Font font = defaultFont;
                    TextRenderer.DrawText(
						bitmapGraphics, StringItem[i].ToString(), font, charPosition, Color.Black, TextFormatFlags.VerticalCenter);
				}
			}
			finally
			{
				// Disposing in finally releases the Graphics even if drawing throws; the bitmap
				// itself is kept as the result.
				bitmapGraphics.Dispose();
			}
        }
		/// <summary>
		/// Create StringItem for text trnasforms
		/// </summary>
		private void GenerateStringPageItem()
		{
            // The row's font size selects the width ratio that scales both the padding and the
            // length limit of the string.
            FontRatioSize fontRatioSize = TemplateHelper.GetFontRatio(fontSizeType, fontRatio);
            stringResult = GenerateStringPageItem(pageItemComponents, pageItemHeightPosition, maxLength, fontRatioSize);
		}

        private static string GenerateStringPageItem(TemplateItem[] pageItemComponents, int pageItemHeightPosition, int maxLength, FontRatioSize fontRatioSize)
        {
            // The row text is built left to right by column, using each item's TextLocation.X and
            // TextSize.Width in template cells.
            string pageItemString = String.Empty;
            int widthPosition = 0;
            foreach (TemplateItem item in pageItemComponents)
            {
                TemplateBand itemBand = item as TemplateBand;
                if (itemBand != null)
                {
                    // A composite band yields an empty string; any other nested band must be one
                    // row high, and its row 0 replaces whatever text was collected so far and ends
                    // the loop.
                    if (itemBand is CompositeTemplateItemBand)
                    {
                        return "";
                    }
                    if (itemBand.TextSize.Height != 1)
                    {
                        throw new TemplateException("Invalid band Height");
                    }
                    pageItemString = GenerateStringPageItem(
                        (TemplateItem[])itemBand.GetItemDataInTextPosition(0), 0, maxLength, fontRatioSize);
                    break;
                }
                        // Gaps between items become spaces scaled by the width ratio: with
                        // widthPosition 4, the next item at X 10 and RatioW 2, floor(6/2) = 3
                        // spaces are inserted.
                        if (widthPosition == item.TextLocation.X)
                        {
                            // Item differ with no space
                            pageItemString += item.GetItemDataInTextPosition(pageItemHeightPosition);
                        }
                        else
                        {
                            // Need some space
                            int widthDist = (int)Math.Floor((item.TextLocation.X - widthPosition)/fontRatioSize.RatioW);
                            pageItemString += new string(' ', widthDist) + item.GetItemDataInTextPosition(pageItemHeightPosition);
                            // This moves widthPosition to the item's X, after which the item's own
                            // width is added below.
                            widthPosition += item.TextLocation.X - widthPosition;
                            
                        }
                widthPosition += item.TextSize.Width;
            }
            // The result is cut to the row width divided by the ratio: 40 cells with RatioW 2
            // allow 20 characters.
            if (Math.Floor(maxLength/fontRatioSize.RatioW) < pageItemString.Length)
            {
                pageItemString = pageItemString.Substring(0, (int)Math.Floor(maxLength/fontRatioSize.RatioW));
            }
            return pageItemString;
        }
		#endregion

		#region Internal

		internal ChequePrinterPageItem(TemplateItem[] components,
            int itemSymbolWidth,            
			Size symbolSize,
            int itemTextPositionInPage,
			Font defaultFont, FontRatio fontRatio)
		{
            // Text is the default kind; the loop below changes it only when it meets a graphic
            // item, and stops at the first band or graphic item it finds.
            itemType = PageItemType.TextLabel;
		    this.fontRatio = fontRatio;

            #region Picture item types

            foreach (TemplateItem item in components)
            {
                // A CommonPropertyTemplateBand supplies the row's font size but leaves the kind as
                // text.
                if (item is CommonPropertyTemplateBand)
                {
                    CommonPropertyTemplateBand propertyBand = item as CommonPropertyTemplateBand;
                    fontSizeType = propertyBand.FontSizeType;

                    pageItemComponents = new TemplateItem[] { item };
                    break;
                }
                if (item is CompositeTemplateItemBand)
                {
                    itemType = PageItemType.CompositeItemBand;
                    pageItemComponents = new TemplateItem[] { item };
                    break;
                }
                if (item is ChequePictureBox)
                {
                    itemType = PageItemType.Picture;
                    pageItemComponents = new TemplateItem[] { item };
                    break;
                }
                if (item is ChequeReceiptBarcodeLabel)
                {
                    itemType = PageItemType.BarcodeLabel;
                    pageItemComponents = new TemplateItem[] { item };
                    break;
                }
                if (item is ChequeRotatedTextLabel)
                {
                    itemType = PageItemType.RotatedTextLabel;
                    pageItemComponents = new TemplateItem[] { item };
                    break;
                }
            }
            // Every row still typed as text, including one with a property band, keeps the whole
            // components array; a lone expression item also supplies the font size.
            if (itemType == PageItemType.TextLabel)
            {
                pageItemComponents = components;

                if (components.Length == 1)
                {
                    ChequeBaseExpressionTemplateItem item = components[0] as ChequeBaseExpressionTemplateItem;
                    if (item != null)
                    {
                        fontSizeType = item.FontSizeType;
                    }
                }
            }
            #endregion

			// The row width in template characters limits the string length and sets the text
			// bitmap width.
			maxLength = itemSymbolWidth;
			this.symbolSize = symbolSize;
			this.pageItemHeightPosition = itemTextPositionInPage;
			this.defaultFont = defaultFont;
		}

		internal void CreatePageItem(float dpiX, float dpiY)
		{
            // Order matters: the text bitmap is drawn from StringItem, which throws until the
            // string exists.
            GenerateStringPageItem();
			GenerateBitmapPageItem(dpiX, dpiY);
		}
		internal Size SymbolSize
		{
			get { return symbolSize; }
		}

		#endregion

		#region Internal members

		private TemplateItem[] pageItemComponents;
		private int maxLength;
		private Size symbolSize;
		private Font defaultFont;
		private int pageItemHeightPosition;
        private PageItemType itemType;
	    private FontRatio fontRatio;
	    #endregion

		#region ITemplatePrintInfoPageItem Members

	    public Bitmap BitmapItem
	    {
	        get
	        {
	            // Both results are null until CreatePageItem runs, and reading either before that
	            // throws ChequeTemplateException.
	            if (bitmapResult == null)
	            {
	                throw new ChequeTemplateException(CultureStrings.TemplateError);
	            }
	            return bitmapResult;
	        }
	    }
	    public PageItemType PageItemType
	    {
	        get { return itemType; }
	    }
	    public string StringItem
	    {
	        get
	        {
	            if (stringResult == null)
	            {
	                throw new ChequeTemplateException(CultureStrings.TemplateError);
	            }
	            return stringResult;
	        }
	    }

	    private Bitmap bitmapResult;
	    private string stringResult;
	    private FontSizeType fontSizeType;

        /// <summary>
        /// Left at the enum's default value unless the constructor took it from a property band or
        /// a single expression item.
        /// </summary>
        public FontSizeType FontSizeType
        {
            get { return fontSizeType; }
        }

	    #endregion
	}
}
