/*
 * Turns a loaded cheque body template into printable pages and, for standard printers, into page
 * bitmaps. CreatePages sizes the template from the page size and font, then splits each band's
 * text rows into page items. A tape gets one long page; otherwise rows are spread over pages that
 * each carry the page header and a numbered footer. Each page then renders itself, and page items
 * are stacked into bitmaps. Only the template is serialized, so PageSize, PrinterType, IsTape,
 * fonts, FontRatio and MeasureString must be set again before CreatePages runs on a deserialized
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Runtime.Serialization;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Класс печати чеков. При печати на стандартный принтер необходимо указать PrinterType
    /// </summary>
    [Serializable]
    public sealed class ChequePrinter : ITemplatePrintInfo, ISerializable
    {
        #region TemplatePrintInfo Members

        /// <summary>
        /// The only state that GetObjectData writes; every field marked NonSerialized comes back at
        /// its default value after deserialization.
        /// </summary>
        private ChequeBodyTemplate bodyTemplate;

        [NonSerialized]
        private bool tape;

        [NonSerialized]
        private Size pageSize;

        [NonSerialized]
        private Font pageFont;

        [NonSerialized]
        private Font pageMediumFont;

        [NonSerialized]
        private Font pageLargeFont;

        [NonSerialized]
        private int textHeight;

        /// <summary>
        /// Decides whether pageSize is applied to the template as pixels (Standard) or as text
        /// cells, and whether CreatePages builds bitmaps.
        /// </summary>
        [NonSerialized]
        private PrinterType printerType;

        [NonSerialized]
        private PrinterColorType printerColorType;

        /// <summary>
        /// Replaced with a new list on every GeneratePages call, so pages from an earlier run are
        /// discarded.
        /// </summary>
        [NonSerialized]
        private List<ChequePrinterPage> pages;

        [NonSerialized]
        private List<Bitmap> bitmapPages;

        /// <summary>
        /// Optional; when null, GeneratePages leaves the template's CharSize as it is.
        /// </summary>
        [NonSerialized]
        private MeasureStringDelegate measureString;

        /// <summary>
        /// Отношения шрифтов
        /// </summary>
        [NonSerialized]
        private FontRatio fontRatio;


        /// <summary>
        /// Генерирует страницы ленты.
        /// </summary>
        private void GeneratePages(float dpiX, float dpiY)
        {
            // GeneratePages cannot run without a template, whether it came from BodyTemplate or
            // from deserialization.
            if (bodyTemplate == null)
            {
                throw new ChequeTemplateException(CultureStrings.TemplateNotLoaded);
            }

            // The width and height of "W" in the page font become the template's character cell,
            // rounded to whole units. For example, a measured 7.6 x 15.2 gives CharSize 8 x 15.
            if (MeasureString != null)
            {
                SizeF size = MeasureString("W", PageFont);
                bodyTemplate.CharSize = new Size((int)Math.Round(size.Width), (int)Math.Round(size.Height));
            }

            // For a standard printer pageSize is in pixels and goes to PixelSize; for other
            // printers it is a size in characters and goes to TextSize. In tape mode only the
            // width is taken, and the template keeps its own height, so the tape length follows
            // the content.
            if (PrinterType == PrinterType.Standard)
            {
                if (IsTape)
                {
                    bodyTemplate.PixelSize = new Size(pageSize.Width, bodyTemplate.PixelSize.Height);
                }
                else
                {
                    bodyTemplate.PixelSize = new Size(pageSize.Width, pageSize.Height);
                }
            }
            else
            {
                if (IsTape)
                {
                    bodyTemplate.TextSize = new Size(pageSize.Width, bodyTemplate.TextSize.Height);
                }
                else
                {
                    bodyTemplate.TextSize = new Size(pageSize.Width, pageSize.Height);
                }
            }

            //Если конвейерная лента, номера страниц в нижнем колонтитуле не печатаем.
            if (IsTape && bodyTemplate.PageFooter != null && bodyTemplate.PageFooter is ChequePageFooter)
            {
                (bodyTemplate.PageFooter as ChequePageFooter).PrintPageNumber = false;
            }

            // Runs after the sizes and CharSize are set, so items are prepared against the final
            // layout and the font ratios.
            bodyTemplate.PrepareItemForPrint(fontRatio);

            //Генерация страниц для печати

            pages = new List<ChequePrinterPage>();
            // Tape path: one page receives every text row of every band, header and footer bands
            // included, in band order. The result of AddPageItem is not checked here.
            if (IsTape)
            {
                //Генерация ленты. На ленту все печатаем по горизонтали.
                //Формирование печатного элемента.   
                ChequePrinterPage page = new ChequePrinterPage(pageSize, IsTape, PageFont, fontRatio);
                foreach (ChequeBaseTemplateBand band in bodyTemplate.Childs)
                {
                    // Each text row index of a band, from 0 to TextSize.Height - 1, becomes one
                    // page item built from the template items at that row.
                    for (Int32 i = 0; i < band.TextSize.Height; i++)
                    {
                        page.AddPageItem(new ChequePrinterPageItem((TemplateItem[])band.GetItemDataInTextPosition(i), band.TextSize.Width, 
                            new Size(new Point(band.CharSize)), i, PageFont, fontRatio));
                    }
                }
                pages.Add(page);
            }
            else
            {
                // Paged path: the footer is numbered from 1, and pageNumber grows by one each time
                // a page fills up.
                int pageNumber = 1;
                //Формирование печатного элемента.                  
                ChequePrinterPage page = new ChequePrinterPage(pageSize, IsTape, PageFont, fontRatio);
                page.SetPageHeader(bodyTemplate.PageHeader);
                page.SetPageFooter(bodyTemplate.PageFooter, pageNumber);
                foreach (ChequeBaseTemplateBand band in bodyTemplate.Childs)
                {
                    // Page header and footer bands are skipped here because SetPageHeader and
                    // SetPageFooter already place them on every page.
                    if (band.BandType != ChequePart.PageFooter && band.BandType != ChequePart.PageHeader)
                    {
                        for (Int32 i = 0; i < band.TextSize.Height; i++)
                        {
                            ChequePrinterPageItem item = new ChequePrinterPageItem((TemplateItem[])band.GetItemDataInTextPosition(i), band.TextSize.Width, 
                                new Size(new Point(band.CharSize)), i, PageFont, fontRatio);
                            // A false result means the row did not fit on the current page. The
                            // full page is stored, and a fresh page with the header and the next
                            // footer number gets the same row. For example, if a page holds 40
                            // body rows, row 41 opens page 2.
                            if (!page.AddPageItem(item))
                            {
                                pageNumber++;
                                pages.Add(page);
                                page = new ChequePrinterPage(pageSize, IsTape, PageFont, fontRatio);
                                page.SetPageHeader(bodyTemplate.PageHeader);
                                page.SetPageFooter(bodyTemplate.PageFooter, pageNumber);                             
                                // If a row does not fit even on an empty page, the layout cannot
                                // progress, so a template error is raised instead of looping
                                // forever.
                                if (!page.AddPageItem(item))
                                {
                                    throw new ChequeTemplateException(CultureStrings.TemplateError);
                                }
                            }
                        }
                    }
                }
                // The last page is always added, even when it holds no body rows.
                pages.Add(page);
            }
        }

        /// <summary>
        /// Генерирует графический образ страниц.
        /// </summary>
        private void GenerateBitmapPages(float dpiX, float dpiY)
        {
            // Every page bitmap has the full pageSize and the resolution passed to CreatePages.
            bitmapPages = new List<Bitmap>();
            foreach (ChequePrinterPage page in pages)
            {
                Bitmap bitmap = new Bitmap(pageSize.Width, pageSize.Height);
                bitmap.SetResolution(dpiX, dpiY);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Items are drawn at the left edge, one under another. top advances by each
                    // item's bitmap height, so items 20, 20 and 40 pixels high land at 0, 20 and
                    // 40.
                    Int32 top = 0;
                    foreach (ChequePrinterPageItem item in page.PageItems)
                    {
                        Bitmap bitmapItem = item.BitmapItem;
                        graphics.DrawImage(bitmapItem, new Point(0, top));
                        top += bitmapItem.Height;
                    }
                }
                bitmapPages.Add(bitmap);
            }
        }

        /// <summary>
        /// Deserialization constructor: rebuilds the template from the byte array and template type
        /// stored by GetObjectData. Sizes, fonts, printer settings and fontRatio are not restored,
        /// and fontRatio stays null until the FontRatio property is assigned.
        /// </summary>
        private ChequePrinter(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The key names must match the ones written in GetObjectData.
            Byte[] data = info.GetValue("MemoryStream", typeof(Byte[])) as Byte[];
            TemplateType type = (TemplateType)info.GetValue("TemplateType", typeof(TemplateType));
            using (MemoryStream memoryStream = new MemoryStream(data))
            {
                pages = new List<ChequePrinterPage>();
                bitmapPages = new List<Bitmap>();
                // The template is created with the stored type before LoadState reads its state
                // from the stream.
                bodyTemplate = new ChequeBodyTemplate(type);
                bodyTemplate.LoadState(memoryStream);
            }
        }
        #endregion

        #region CONSTANTS

        internal static Size ConvertMM2Pixels(Size pixelSize)
        {
            return pixelSize;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ChequePrinter"/>.
        /// </summary>
        public ChequePrinter()
        {
            // All medium and large ratios start at 1, so those texts use the base character width
            // and height. With RatioW 1, NormalizeString keeps maxLength characters.
            bitmapPages = new List<Bitmap>();
            this.pages = new List<ChequePrinterPage>();
            fontRatio = new FontRatio();
            fontRatio.MediumFontRatio.RatioH = 1;
            fontRatio.MediumFontRatio.RatioW = 1;
            fontRatio.LargeFontRatio.RatioH = 1;
            fontRatio.LargeFontRatio.RatioW = 1;
        }

        /// <summary>
        /// Текущие параметры печати
        /// </summary>
        public ChequeBodyTemplate BodyTemplate
        {
            get
            {
                return bodyTemplate;
            }
            set
            {
                // A null template is rejected, and assigning the same instance again changes
                // nothing.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (bodyTemplate == value)
                {
                    return;
                }

                bodyTemplate = value;
            }
        }

        /// <summary>
        /// Устанавливает ранее загруженный шаблон
        /// </summary>
        /// <param name="template">Ранее созданый шаблон</param>
        public void SetbodyTemplate(ChequeBodyTemplate template)
        {
            // Goes through the BodyTemplate property, so the null check applies here too.
            BodyTemplate = template;
        }

        /// <summary>
        /// Получает текущий шаблон.
        /// </summary>
        /// <returns>Текущий шаблон</returns>
        public ChequeBodyTemplate GetBodyTemplate()
        {
            return BodyTemplate;
        }

        /// <summary>
        /// Количество колокольчиков
        /// </summary>
        public int BellsCount
        {
            get
            {
                // A template must be set. The count is read from the page body when it is a
                // ChequeBody or a TicketBody, and any other body type gives 0.
                ChequeBody body = BodyTemplate.PageBody as ChequeBody;
                if (body != null)
                {
                    return body.BellsCount;
                }
                else
                {
                    TicketBody ticketBody = BodyTemplate.PageBody as TicketBody;
                    if (ticketBody != null)
                    {
                        return ticketBody.BellsCount;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Точечный рисунок страниц
        /// </summary>
        public Bitmap[] BitmapPages
        {
            get
            {
                // Returns a new array over the current list. It stays empty until CreatePages runs
                // with a Standard printer.
                return bitmapPages.ToArray();
            }
        }

        /// <summary>
        /// Признак конвейерной ленты.
        /// </summary>
        public bool IsTape
        {
            get
            {
                return tape;
            }
            set
            {
                if (tape == value)
                {
                    return;
                }

                tape = value;
            }
        }

        /// <summary>
        /// Размер страницы
        /// </summary>
        public Size PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                if (value == pageSize)
                {
                    return;
                }

                pageSize = value;
            }
        }

        /// <summary>
        /// Получает или устанавливает шрифт печати 
        /// </summary>
        public Font PageFont
        {
            get
            {
                // With no font assigned, each read creates a new Courier New 10 font, so two reads
                // return different instances.
                if (pageFont == null)
                {
                    return new Font("Courier New", 10);
                }
                return pageFont;
            }
            set
            {
                pageFont = value;
            }
        }

        /// <summary>
        /// Получает или устанавливает средний шрифт печати.
        /// </summary>
        public Font PageMediumFont
        {
            get
            {
                if (pageMediumFont == null)
                {
                    // When no medium font is assigned, the base page font is used.
                    return PageFont;
                }

                return pageMediumFont;
            }
            set
            {
                pageMediumFont = value;
            }
        }

        /// <summary>
        /// Получает или устанавливает большой шрифт печати.
        /// </summary>
        public Font PageLargeFont
        {
            get
            {
                if (pageLargeFont == null)
                {
                    // When no large font is assigned, the base page font is used.
                    return PageFont;
                }

                return pageLargeFont;
            }
            set
            {
                pageLargeFont = value;
            }
        }

        /// <summary>
        /// Получает или устанавливает соотношение шрифтов.
        /// </summary>
        public FontRatio FontRatio
        {
            get
            {
                return fontRatio;
            }
            set
            {
                fontRatio = value;
            }
        }

        /// <summary>
        /// Печатные страницы
        /// </summary>
        public ITemplatePrintInfoPage[] Pages
        {
            get
            {
                // A new array over the pages built by the last CreatePages call; it is empty
                // before the first call.
                return pages.ToArray();
            }
        }

        /// <summary>
        /// Высота строки в точках
        /// </summary>
        public int TextHeight
        {
            get
            {
                return textHeight;
            }
            set
            {
                if (value == textHeight)
                {
                    return;
                }

                textHeight = value;
            }
        }

        /// <summary>
        /// Получает или устанавливает тип принтера.
        /// </summary>
        public PrinterType PrinterType
        {
            get
            {
                return printerType;
            }
            set
            {
                if (printerType == value)
                {
                    return;
                }

                printerType = value;
            }
        }

        /// <summary>
        /// Получает или задает тип печати.
        /// </summary>
        public PrinterColorType PrinterColorType
        {
            get
            {
                return printerColorType;
            }
            set
            {
                if (printerColorType == value)
                {
                    return;
                }

                printerColorType = value;
            }
        }

        /// <summary>
        /// Получает или задает методы, отвечающие за измерение строки.
        /// </summary>
        public MeasureStringDelegate MeasureString
        {
            get
            {
                return measureString;
            }
            set
            {
                if (value == measureString)
                {
                    return;
                }

                measureString = value;
            }
        }

        /// <summary>
        /// Создание страниц печати
        /// </summary>
        public void CreatePages()
        {
            // Uses 96 dpi on both axes.
            CreatePages(96, 96);
        }

        /// <summary>
        /// Создает страницы, указав разрешение.
        /// </summary>
        public void CreatePages(float dpiX, float dpiY)
        {
            // Pages are laid out first, then each page renders at the given resolution, and only
            // after that are the page bitmaps assembled from the item bitmaps.
            GeneratePages(dpiX, dpiY);
            foreach (ChequePrinterPage page in pages)
            {
                page.CreatePage(dpiX, dpiY);
            }

            // Bitmaps are built only for standard printers; other printer types use the Pages
            // array.
            if (PrinterType == PrinterType.Standard)
            {
                GenerateBitmapPages(dpiX, dpiY);
            }
        }

        /// <summary>
        /// Выполняет пользовательскую сериализацию целевого объекта с помощью заданных
        /// данных для сериализации и контекста.
        /// </summary>
        /// <param name="info">
        /// Класс SerializationInfo для заполнения сериализованными
        /// данными.
        /// </param>
        /// <param name="context">
        /// Целевое назначение данной сериализации
        /// </param>
        /// <exception cref="T:System.ArgumentNullException">
        /// info — null.
        /// </exception>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No state can be written without a SerializationInfo, so a null argument is rejected
            // before the template is touched.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The template saves its own state into memory, and the full buffer is stored as a
                // byte array. A template must be set before serialization.
                bodyTemplate.SaveState(memoryStream);
                memoryStream.Position = 0;
                info.AddValue("MemoryStream", memoryStream.ToArray(), typeof(Byte[]));
                // The template type is stored so the deserialization constructor can create a
                // template of the same type before loading its state.
                info.AddValue("TemplateType", bodyTemplate.TemplateType, typeof(TemplateType));
            }
        }
        #endregion
    }
}
