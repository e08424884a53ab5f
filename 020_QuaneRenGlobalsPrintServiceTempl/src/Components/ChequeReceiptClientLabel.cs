/*
 * Template editor component bound to ServiceItem.ReceiptClient with a CultureStrings text and
 * true. Each ToolboxItem read returns a new Common-group entry whose delegate constructs a new
 * label.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptClientLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptClientLabel() : 
            base(ServiceItem.ReceiptClient, CultureStrings.ServiceItemTextClient, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceipClientItem, "ChequeReceiptClientLabel",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptClientLabel(); }); }
        }
    }
}
