/*
 * Template editor component bound to ServiceItem.ReceiptHallName with a CultureStrings text and
 * true. The Common-group toolbox entry it returns carries a delegate that constructs another
 * ChequeReceiptHallNameLabel each time it is invoked.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptHallNameLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptHallNameLabel() : 
            base(ServiceItem.ReceiptHallName, CultureStrings.ServiceItemTextHallName, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptHallNameItem,
                "ChequeReceiptHallNameLabel", new TemplateGroup(ComponentType.Common),
                delegate { return new ChequeReceiptHallNameLabel(); }); }
        }
    }
}
