/*
 * Band without a drawn name that is held to a single text row and carries a FontSizeType saved
 * with the template. The constructor sets its height to one row, and it is forced back to one row
 * after every resize. It refuses picture and barcode items. The toolbox lists it in the Script
 * group.
 */
using System;
using System.ComponentModel;
using QuaneRen.Globals.TemplatePrintInfo;
using System.Drawing;
using System.Security;
using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class CommonPropertyTemplateBand : ChequeBaseTemplateBand
    {
        private FontSizeType fontSizeType;

        public CommonPropertyTemplateBand() :
            base(true)
        {
            DrawBandName = false;
            ResizeMarks = TemplateResizeMark.Bottom | TemplateResizeMark.BottomLeft;
            TextSize = new Size(TextSize.Width, 1);
        }

        internal override ChequePart BandType
        {
            get { return ChequePart.CommonPropertyBand; }
        }

        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);
            if (file == null)
                throw new ArgumentNullException("file");
            // The enum member name is stored, so renaming a FontSizeType member stops saved
            // templates from loading that value.
            file.WriteString("CustomFontSize", fontSizeType.ToString());
        }

        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);
            if (file == null)
                throw new ArgumentNullException("file");
            // Missing entries fall back to Normal. Parsing ignores case, and a name that matches
            // no member makes Enum.Parse throw ArgumentException.
            string size = file.ReadString("CustomFontSize", FontSizeType.Normal.ToString());
            FontSizeType = (FontSizeType)Enum.Parse(typeof(FontSizeType), size, true);
        }

        protected override void OnAfterResize(EventArgs args)
        {
            // The height is reset before the base handler runs, so the base handler already sees
            // the one-row size.
            if (TextSize.Height != 1)
            {
                TextSize = new Size(TextSize.Width, 1);
            }
            base.OnAfterResize(args);
        }

        protected override void CheckItem(TemplateItem item)
        {
            // This check runs before the base rules, so these two types fail with
            // TemplateItemNotAllowed whatever the base would allow.
            if (item is ChequePictureBox || item is ChequeReceiptBarcodeLabel)
                throw new TemplateException(CultureStrings.TemplateItemNotAllowed);
            base.CheckItem(item);
        }

        [TemplatePropertyName("Шрифт")]
        [Category("Behavior")]
        [TypeConverter(typeof(FontSizeConverter))]
        public FontSizeType FontSizeType
        {
            get { return fontSizeType; }
            set { fontSizeType = value; }
        }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.CommonPropertyTemplateBand, "CommonPropertyTemplateBand",
                    new TemplateGroup(ComponentType.Script), delegate() { return new CommonPropertyTemplateBand(); });
            }
        }
    }
}
