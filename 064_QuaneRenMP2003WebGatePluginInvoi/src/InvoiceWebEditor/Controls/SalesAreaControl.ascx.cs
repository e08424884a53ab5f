/*
 * Shows one sales area's name and address. Its link makes that area the current one in the
 * session's SelectSalesAreaController.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using InvoiceWebEditor.Controllers;

    using System.Web.UI;
    using System.Web.UI.WebControls;
    using InvoiceEntities;
    using QuaneRen.MP2003.Web.WebSupport.Common;
    public class SalesAreaControl : UserControl
    {
        private SalesArea salesArea;
        protected Label Label2;
        protected Label Label1;
        protected Label nameLabel;
        protected Label Label3;
        protected TextBox addressTextBox;
        protected LinkButton viewGroupLinkButton;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void SetSalesArea( SalesArea eSalesArea)
        {
            // The area is kept in a field so the click handler can pass it on later.
            salesArea = eSalesArea;
            nameLabel.Text = salesArea.Name;
            addressTextBox.Text = salesArea.Address;
        }

        protected void viewGroupLinkButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<SelectSalesAreaController>.Instance.SetCurrentSalesArea(salesArea);
        }
    }
}
