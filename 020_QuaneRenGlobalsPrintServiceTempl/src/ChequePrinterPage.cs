/*
 * Lays out one printed cheque page. Header and footer bands are turned into row items, and their
 * heights are taken off the available page height. Body rows are then offered through AddPageItem,
 * which accepts a row only while it fits and reports false otherwise. CreatePage finally joins
 * header, body and footer rows in that order and renders every row. Heights are counted in lines
 * of the small font, with medium and large text rows costing their vertical font ratio; on a tape
 * page body rows are always accepted and no height is tracked for them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuaneRen.Globals.TemplatePrintInfo;


namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
	/// <summary>
	/// Page creator for the printer.
	/// </summary>
	internal class ChequePrinterPage: ITemplatePrintInfoPage
	{
        public ITemplatePrintInfoPageItem[] PageItems
        {
            // Empty until CreatePage runs; each read returns a new array built from the rendered
            // rows.
            get { return resultPageItems.ToArray(); }
        }
        #region Internal methods
        internal ChequePrinterPage(
            Size pageSize, bool isTape,
            Font defaultFont, FontRatio fontRatio)
        {
            this.pageSize = pageSize;
            this.isTape = isTape;
            this.defaultFont = defaultFont;
            this.fontRatio = fontRatio;
            pageItems = new List<ChequePrinterPageItem>();
            headerItems = new List<ChequePrinterPageItem>();
            footerItems = new List<ChequePrinterPageItem>();
            resultPageItems = new List<ChequePrinterPageItem>();
        }

        internal void SetPageHeader(ChequeBaseTemplateBand header)
        {
            if (header == null)
            {
                return;
            }
            decimal headerRealSize = 0;
            // Rows are walked bottom-up and inserted at index 0, which leaves headerItems in
            // top-to-bottom order.
            for (int i = header.TextSize.Height - 1; i >= 0; i--)
            {
                ChequePrinterPageItem item = new ChequePrinterPageItem(
                    (TemplateItem[])header.GetItemDataInTextPosition(i), header.TextSize.Width,
                    new Size(new Point(header.CharSize)), i, defaultFont, fontRatio);

                headerRealSize += GetFontSizeHRatio(item.FontSizeType);

                headerItems.Insert(0, item);
            }
            // Fractional row heights are summed before rounding up: two small rows plus a medium
            // row with RatioH 1.5 give 3.5, which takes 4 lines, so a 60-line page keeps 56.
            headerRealSize = Math.Ceiling(headerRealSize);
            // A zero height skips the check; otherwise a header that would leave no line for the
            // body is rejected.
            if (pageSize.Height != 0 && pageSize.Height - headerRealSize <= 0)
            {
                throw new ArgumentOutOfRangeException("header");
            }
            pageSize.Height -= (int)headerRealSize;
        }

        internal void SetPageFooter(ChequeBaseTemplateBand footer, int num)
        {
            if (footer == null)
            {
                return;
            }
            // The page number and the footer band (null unless it is a ChequePageFooter) are held
            // until CreatePage uses them.
            pagenum = num;
            decimal footerRealSize = 0;
            // Footer rows are appended in natural order, unlike the header, and their heights are
            // summed and rounded the same way.
            for (int i = 0; i < footer.TextSize.Height; i++)
            {
                ChequePrinterPageItem item = new ChequePrinterPageItem(
                    (TemplateItem[])footer.GetItemDataInTextPosition(i), footer.TextSize.Width,
                    new Size(new Point(footer.CharSize)), i, defaultFont, fontRatio);
                footerRealSize += GetFontSizeHRatio(item.FontSizeType);
                
                footerItems.Add(item);
            }

            footerRealSize = Math.Ceiling(footerRealSize);
            if (pageSize.Height != 0 && pageSize.Height - footerRealSize <= 0)
            {
                throw new ArgumentOutOfRangeException("footer");
            }
            pageSize.Height -= (int)footerRealSize;

            this.footer = footer as ChequePageFooter;
        }

        internal bool AddPageItem(ChequePrinterPageItem newItem)
        {
            // Tape pages take every row without checking or reducing pageSize.
            if (isTape)
            {
                pageItems.Add(newItem);
                return true;
            }
            // Check page size
            if (pageSize.Height == 0 || pageSize.Height < GetItemRealHeight(newItem))
            {
                // A false result means the row was not added and pageSize is unchanged; a
                // remaining height of zero also counts as full.
                return false;
            }
            pageItems.Add(newItem);
            // The remaining height shrinks by the row's rounded height, for example 2 lines for a
            // medium row with RatioH 1.5.
            pageSize.Height -= GetItemRealHeight(newItem);
            if (pageSize.Height < 0)
            {
                throw new ChequeTemplateException(CultureStrings.TemplateError);
            }
            return true;
        }

        internal void CreatePage(float dpiX, float dpiY)
        {
            // Call all post items to create items for trasferring
            resultPageItems.AddRange(headerItems);
            resultPageItems.AddRange(pageItems);
            resultPageItems.AddRange(footerItems);
            // The footer receives the page number before any row renders, so its items can use it
            // in the CreatePageItem calls below.
            if (footer != null)
            {
                footer.SetPageNumber(pagenum);
            }
            foreach (ChequePrinterPageItem item in resultPageItems)
            {
                // Each row builds its string and bitmap here; until then its StringItem and
                // BitmapItem throw.
                item.CreatePageItem(dpiX, dpiY);
            }
        }

        #endregion

        #region Internal members

        /// <summary>
		/// Return real Height 
		/// </summary>
        private int GetItemRealHeight(ChequePrinterPageItem item)
        {
            // Rows other than text labels (pictures, barcodes, rotated text, composite bands)
            // count as one line regardless of font size.
            decimal itemRealHeight = 1;
            if (item.PageItemType == PageItemType.TextLabel)
            {
                itemRealHeight = Math.Ceiling(GetFontSizeHRatio(item.FontSizeType));
            }
            return (int)itemRealHeight;
        }

        /// <summary>
        /// Small is the 1.0 baseline; medium and large use the RatioH of the FontRatio given to the
        /// constructor, and an unknown size throws TemplateException.
        /// </summary>
        private decimal GetFontSizeHRatio(FontSizeType fontSizeType)
        {
            switch (fontSizeType)
            {
                case FontSizeType.Small:
                    return (decimal) 1.0;
                case FontSizeType.Medium:
                    return fontRatio.MediumFontRatio.RatioH;
                case FontSizeType.Large:
                    return fontRatio.LargeFontRatio.RatioH;
                default:
                    throw new TemplateException("unknown fontSizeType");
            }
        }

		#endregion

		#region Private members

		private List<ChequePrinterPageItem> pageItems;
		/// <summary>
		/// Starts as the full page height and is reduced by the header, the footer and each
		/// accepted body row, measured in lines of the small font.
		/// </summary>
		private Size pageSize;
		private List<ChequePrinterPageItem> headerItems;
		private List<ChequePrinterPageItem> footerItems;
		private bool isTape;
		private Font defaultFont;
        private List<ChequePrinterPageItem> resultPageItems;
        private ChequePageFooter footer;
        private int pagenum;
        private FontRatio fontRatio;
	    #endregion
	}
}
