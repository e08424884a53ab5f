/*
 * Picture component for cheque templates that adds a byte Contrast setting to the base picture
 * box, saves and restores it with the template, and takes an expression data source through
 * IChequePrintable. The constructor makes it fill the band horizontally and lets it be resized
 * only from the left and top-left. The fill flag is hidden from the property grid.
 */
using System.ComponentModel;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequePictureBox : BasePictureBoxTemplateItem, IChequePrintable
    {
        private ExpressionDataSource expressionDS;
        private byte contrast;

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequePictureBox,
                    "ChequePictureBox",
                    new TemplateGroup(ComponentType.Common),
                    delegate() { return new ChequePictureBox(); });
            }
        }

        [Browsable(false)]
        public override bool HorizontallFill
        {
            get { return base.HorizontallFill; }
            set { base.HorizontallFill = value; }
        }

        public ChequePictureBox()
        {
            // 127 is the midpoint of the byte range and matches the DefaultValue attribute, so the
            // property grid treats it as unchanged.
            contrast = 127;
            HorizontallFill = true;
            ResizeMarks = TemplateResizeMark.Left | TemplateResizeMark.TopLeft;
        }

        [TemplatePropertyName("Контрастность")]
        [DefaultValue(127)]
        public byte Contrast
        {
            get { return contrast; }
            set
            {
                if (contrast == value) return;
                contrast = value;
            }
        }

        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);
            file.WriteByte("Contrast", Contrast);
        }

        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);
            // The current value is the fallback, so templates saved without a Contrast entry keep
            // 127.
            Contrast = file.ReadByte("Contrast", Contrast);
        }

        void IChequePrintable.SetExpressionDataSource(ExpressionDataSource ds)
        {
            expressionDS = ds;
        }
    }
}
