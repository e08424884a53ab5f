/*
 * One sales-area entry in the selection list: SetSalesArea stores the area and shows its name and
 * address, and a click on the link passes that area to SelectSalesAreaController as the chosen
 * one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class SalesAreaControl : System.Web.UI.UserControl
    {
        // Переменные
        //
        private SalesArea salesArea = null;

        // Обработчики
        //
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void SetSalesArea(SalesArea eSalesArea)
        {
            // SelectSaleaArea calls this in its Page_Load on every request, so the field is set
            // again before a postback click is handled; null shows empty name and address.
            this.salesArea = eSalesArea;
            linkButton.Text = (salesArea == null) ? string.Empty : salesArea.Name;
            addressTextBox.Text = (salesArea == null) ? string.Empty : salesArea.Address; 
        }

        protected void viewGroupLinkButton_Click(object sender, EventArgs e)
        {
            // Passes an empty return URL, unlike LoginController.SetCurrentSArea, which forwards
            // its stored postBackUrl.
            SessionSingleton<SelectSalesAreaController>.Instance.SetCurrentSalesArea(this.salesArea, String.Empty);
        }
    }
}
