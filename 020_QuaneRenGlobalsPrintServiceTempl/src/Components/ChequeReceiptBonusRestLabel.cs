/*
 * Template editor component for ServiceItem.ReceiptBonusRest, given a CultureStrings text and
 * true. Its Common-group toolbox entry uses a delegate that creates a new label every time it
 * runs.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptBonusRestLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptBonusRestLabel() : 
            base(ServiceItem.ReceiptBonusRest, CultureStrings.ServiceItemTextBonusRest, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptBonusRestItem, "ChequeReceiptBonusRestLabel",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptBonusRestLabel(); }); }
        }
    }
}
