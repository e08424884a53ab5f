/*
 * Template editor component bound to ServiceItem.ReceiptDepartment, passing false as the base's
 * third argument. The toolbox entry belongs to the Common group, and its delegate creates new
 * instances on demand.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptDepartmentLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptDepartmentLabel() : 
            base(ServiceItem.ReceiptDepartment, CultureStrings.ServiceItemTextDepartament, false) 
        {
        }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptDepartmentItem, "ChequeReceiptDepartmentLabel",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptDepartmentLabel(); }); }
        }
    }
}
