/*
 * Template editor component bound to ServiceItem.ReceiptWaiter, passing false as the base's third
 * argument. Its Common-group toolbox entry is created on every read and makes new instances
 * through a delegate.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptWaiterLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptWaiterLabel() : 
            base(ServiceItem.ReceiptWaiter, CultureStrings.ServiceItemTextWaiter, false)
        { }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequeReceiptWaiterItem, "ChequeReceiptWaiterLabel",
                    new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptWaiterLabel(); });
            }
        }
    }
}
