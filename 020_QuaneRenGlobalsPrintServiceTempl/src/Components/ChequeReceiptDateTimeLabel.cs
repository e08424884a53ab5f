/*
 * Template editor component bound to ServiceItem.ReceiptDateTime. The text given to the base is
 * DateTime.Now, formatted with the current culture and taken once, when the instance is
 * constructed.
 */
using System;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptDateTimeLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptDateTimeLabel() : 
            base(ServiceItem.ReceiptDateTime, DateTime.Now.ToString(), true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptDateTimeItem, "ChequeReceiptDateTimeLabel", 
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptDateTimeLabel(); }); }
        }
    }
}
