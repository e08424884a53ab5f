/*
 * Template editor component bound to ServiceItem.ReceiptTableName with a CultureStrings text and
 * true. It is offered through a Common-group toolbox entry whose delegate creates new instances.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptTableNameLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptTableNameLabel() : 
            base(ServiceItem.ReceiptTableName, CultureStrings.ServiceItemTextTableName, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptTableNameItem, "ChequeReceiptTableNameLabel",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptTableNameLabel(); }); }
        }
    }
}
