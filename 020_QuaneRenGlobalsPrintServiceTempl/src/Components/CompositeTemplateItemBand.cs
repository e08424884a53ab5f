/*
 * Band held to one text row that merges the graphic child items crossing a given text row into a
 * single bitmap. GetItemDataInTextPosition picks children implementing ISupportGraphicMode whose
 * vertical span meets the row and orders them left to right. It asks each for its own image of
 * that row and draws them on a white strip as wide as the band. Nested bands are refused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class CompositeTemplateItemBand : ChequeBaseTemplateBand
    {
        public CompositeTemplateItemBand() :
            base(true)
        {
            DrawBandName = false;
            ResizeMarks = TemplateResizeMark.Left | TemplateResizeMark.TopLeft;
            TextSize = new Size(TextSize.Width, 1);
        }

        internal override ChequePart BandType
        {
            get { return ChequePart.CompositeItemBand; }
        }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.CompositeTemplateItemBand, "CompositeTemplateItemBand",
                    new TemplateGroup(ComponentType.Script), 
                    delegate() { return new CompositeTemplateItemBand(); });
            }
        }

        public override object GetItemDataInTextPosition(int textHeightPosition)
        {
            // Uses 96 DPI on both axes when the caller gives no resolution.
            return GetItemDataInTextPosition(textHeightPosition, 
                96f, 96f);
        }

        public override object GetItemDataInTextPosition(int textHeightPosition, float dpiX, float dpiY)
        {
            // Accepts -1 through TextSize.Height inclusive; any other value throws before any
            // drawing.
            if (textHeightPosition < -1 || textHeightPosition > TextSize.Height)
    	        throw new ArgumentOutOfRangeException("textHeightPosition");
            //Перебираем подлежащих объектов 
            List<TemplateItem> itemsForPrint = new List<TemplateItem>();
            foreach (TemplateItem item in Childs)
                if (item is ISupportGraphicMode)
                {

                    // Row top in pixels: with CharSize.Height 20 and row 2 it is 40, so the row
                    // covers pixels 40 to 59.
                    int receiptCharHeight = textHeightPosition*CharSize.Height;
                    // An item matches when its top equals the row top, its top lies inside the
                    // row, or the row top lies inside the item. An item at Y 30 with height 15
                    // matches row top 40, while one at Y 25 with height 15 ends at 40 and does
                    // not.
                    if ((receiptCharHeight == item.PixelLocation.Y) ||
                    (item.PixelLocation.Y > receiptCharHeight && item.PixelLocation.Y < receiptCharHeight + CharSize.Height) ||
                                    (receiptCharHeight > item.PixelLocation.Y && receiptCharHeight < item.PixelLocation.Y + item.PixelSize.Height))
                    {
                        //Если компонент выровнен по всей ширине, очищаем список 
                        //компонентов для печати и выходим с циквла – все равно этот элемент
                        //в единственном числе
                        if (item.HorizontallFill)
                        {
                            // A full-width match discards earlier matches and stops the scan, so
                            // only this item is printed even if later children also cross the row.
                            itemsForPrint.Clear();
                            itemsForPrint.Add(item);
                            break;
                        }
                        //добавляем к спику элементов для печати
                        itemsForPrint.Add(item);
                    }
                }
            //получаем порядок компонентов слева направо
            itemsForPrint.Sort(delegate(TemplateItem X, TemplateItem Y)
            {
                // Subtracting X coordinates sorts in ascending order. List.Sort is not stable, so
                // items sharing an X may be drawn in either order.
                return X.PixelLocation.X - Y.PixelLocation.X;
            });
            //создаем результирующее изображение
            Bitmap result = new Bitmap(PixelSize.Width, CharSize.Height);
            result.SetResolution(dpiX, dpiY);
            Graphics resultGraphic = Graphics.FromImage(result);
            try
            {
                //Заливаем сроку белым цветом
                resultGraphic.FillRegion(new SolidBrush(Color.White), new Region(new Rectangle(new Point(0, 0), result.Size)));
                //Наносим на лист компоненты 
                foreach (TemplateItem item in itemsForPrint)
                {
                    // Items keep their horizontal pixel offset and are drawn at the top of the
                    // row; each row's item image is new and is disposed once drawn.
                    using (Bitmap itemImage = (item as ISupportGraphicMode).GetImageInTextPosition(textHeightPosition, dpiX, dpiY))
                        resultGraphic.DrawImage(itemImage, item.PixelLocation.X, 0);
                }
            }
            finally { resultGraphic.Dispose(); }
            // The Graphics object is already disposed here; the bitmap itself goes to the caller,
            // who owns it and must dispose it.
            return result;
        }

        protected override bool AllowChildBandType(TemplateBand band)
        {
            if (band == null)
                throw new ArgumentNullException("band");
            // Every non-null band is rejected, so this band can hold items but never child bands.
            return false;
        }
    }
}
