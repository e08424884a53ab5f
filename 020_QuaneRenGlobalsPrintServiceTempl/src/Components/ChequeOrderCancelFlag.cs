/*
 * Template editor component bound to ServiceItem.ReceiptOrderCancelFlag. It hands the base class
 * that item, a CultureStrings text and true, and its Common-group toolbox entry uses a delegate
 * that creates a new instance.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeOrderCancelFlag : ChequeBaseServiceTemplateItem
    {
        public ChequeOrderCancelFlag() : 
            base(ServiceItem.ReceiptOrderCancelFlag, CultureStrings.ServiceItemOrderCancelFlag, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeOrderCancelFlagItem, "ChequeOrderCancelFlag",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeOrderCancelFlag(); }); }
        }
    }
}
