/*
 * Template editor component bound to ServiceItem.ReceiptGuestCount, passing the base a
 * CultureStrings text and true. Its toolbox entry is rebuilt on every read of ToolboxItem and
 * creates new labels through a delegate.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptGuestCountLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptGuestCountLabel() : 
            base(ServiceItem.ReceiptGuestCount, CultureStrings.ServiceItemTextGuestCount, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequeReceiptGuestCountItem,
                    "ChequeReceiptGuestCountLabel", new TemplateGroup(ComponentType.Common),
                    delegate { return new ChequeReceiptGuestCountLabel(); });
            }
        }
    }
}
