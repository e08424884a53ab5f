/*
 * Builds the sales area selection page. It asks the session's SelectSalesAreaController for the
 * sales areas and adds one SalesAreaControl per area to itemsPanel; clicking a control makes its
 * area current.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using InvoiceEntities;
    using InvoiceWebEditor.Controllers;
    using InvoiceWebEditor.Controls;
    using Web.WebSupport.Common;

    public class SelectSaleaArea : System.Web.UI.Page
    {
        protected Label Label1;
        protected Panel itemsPanel;

        protected void Page_Load(object sender, EventArgs e)
        {
            var salesAreas = SessionSingleton<SelectSalesAreaController>.Instance.GetSalesAreas();

            foreach (var SalesArea in salesAreas)
            {
                // Controls are created on every load, postbacks included, so their click events
                // can still be raised.
                var control = (SalesAreaControl) LoadControl(UrlHelper.SaleaAreaControl);
                control.SetSalesArea( SalesArea);
                itemsPanel.Controls.Add(control);
                
            }
        }
    }
}
