/*
 * Holds one bitmap for a template item and serves it three ways: drawn stretched over PixelSize,
 * saved as PNG bytes under the "Image" key and rebuilt from them, and cut into slices one
 * character row high for text-mode printing. PrepareItemForPrint resizes the stored bitmap to
 * PixelSize. GetItemDataInTextPosition relies on that, so that source rows match printed rows. The
 * Picture setter raises OnRefreshNeeded only when a different Bitmap object is assigned.
 */
using System;
using System.Drawing;
using QuaneRen.Globals;
using QuaneRen.Globals.TemplatePrintInfo;
using System.IO;
using System.Drawing.Imaging;

namespace QuaneRen.Globals.PrintService.Templates
{
    [Serializable]
    public abstract class BasePictureBoxTemplateItem : TemplateItem
    {
        #region Attributes

        /// <summary>
        /// Null means the item has no image, and DrawItem, SaveState and PrepareItemForPrint then
        /// do nothing beyond their base calls.
        /// </summary>
        private Bitmap picture;

        #endregion

        #region Properties

        [TemplatePropertyName("Рисунок")]
        public Bitmap Picture
        {
            get
            {
                return picture;
            }
            set
            {
                // This compares references, so a different Bitmap with identical pixels still
                // triggers a refresh.
                if (picture == value)
                {
                    return;
                }

                picture = value;

                OnRefreshNeeded(EventArgs.Empty);
            }
        }

        #endregion

        #region Protected methods

        protected override void DrawItem(Graphics g)
        {
            if (picture == null)
            {
                // An item without a picture returns before base.DrawItem, so it gets no frame
                // either.
                return;
            }

            // The image is scaled into the whole item rectangle, so its aspect ratio is not kept.
            g.DrawImage(picture, new Rectangle(Point.Empty, PixelSize));

            //Рисуем рамку вокруг элемента
            base.DrawItem(g);
        }

        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            if (picture == null)
            {
                // No "Image" key is written in this case. LoadState then gets its empty default
                // array and sets the picture to null.
                return;
            }

            //Сохраняем каринку
            using (MemoryStream output = new MemoryStream())
            {
                // PNG is lossless, so a save and load round trip gives back the same pixels.
                picture.Save(output, ImageFormat.Png);

                byte[] bitAr = output.ToArray();
                
                file.WriteBinary("Image", bitAr);
            }
        }

        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
                       
            using (MemoryStream input = new MemoryStream())
            {
                // The empty default lets a missing key be told apart by its length alone.
                byte[] bitAr = file.ReadBinary("Image", new byte[0]);

                //если длина 0 то данных нет
                if (bitAr.GetLength(0) == 0)
                {
                    picture = null;
                    return;
                }

                input.Write (bitAr, 0, bitAr.GetLength(0));


                // Writing left the position at the end, and Bitmap reads from the current
                // position.
                input.Position = 0;

                try
                {
                    // The stream is disposed when the using block ends, so the Bitmap is copied
                    // into one that does not depend on it.
                    using (Bitmap loaded = new Bitmap(input))
                    {
                        picture = new Bitmap(loaded);
                    }
                }
                catch (ArgumentException exc)
                {
                    Log.Write (exc, null);
                    // The Bitmap constructor throws ArgumentException for bytes that are not a
                    // readable image. It is logged and wrapped so that callers meet one
                    // TemplateException type for bad template data.
                    throw new TemplateException (CultureStrings.WrongImageData, exc);
                }
            }
        }

        /// <summary>
        /// The picture is replaced by a copy of PixelSize. For example, a 400x300 image in a
        /// 200x100 item becomes 200x100.
        /// </summary>
        public override void PrepareItemForPrint(QuaneRen.Globals.TemplatePrintInfo.FontRatio fontRatio)
        {
            
            if (picture == null)
            {
                return;
            }

            //приводим картинку к её размерам

            picture = new Bitmap(picture, PixelSize);
        }

        public override object GetItemDataInTextPosition(int textHeightPosition)
        {
            //определяем размер прямоугольника
            Bitmap resultBitmap = new Bitmap(PixelSize.Width, CharSize.Height);
  
            if (Picture == null)
            {
                //если у нас нет картинки нам нечего рисовать
                return resultBitmap;
            }


            //переносим информацию в prntScreen
            using (Graphics needG = Graphics.FromImage(resultBitmap))
            {
                //все закрашиваем в белый цвет 

                needG.FillRegion(new SolidBrush(Color.White), new Region(new Rectangle(new Point (0, 0), resultBitmap.Size)));


                Rectangle destRect = new Rectangle(new Point(0, 0), resultBitmap.Size);
                // The source slice starts at CharSize.Height times the row offset inside the item.
                // With CharSize.Height 20, TextLocation.Y 3 and row 5, it copies y 40 to 59, the
                // item's third text row.
                Rectangle srcRect = new Rectangle(new Point(0, CharSize.Height *(textHeightPosition - TextLocation.Y)), resultBitmap.Size);

                needG.DrawImage(Picture, destRect, srcRect, GraphicsUnit.Pixel);
  
            }



            return resultBitmap;
        }

        #endregion
    }
}
