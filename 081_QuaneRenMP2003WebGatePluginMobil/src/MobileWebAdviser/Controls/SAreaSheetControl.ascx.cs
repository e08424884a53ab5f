/*
 * Displays one sales area, its name on a link button and its address in a text box, and keeps the
 * area so the view button can pass it to LoginController.SetCurrentSArea.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class SAreaSheetControl : UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

		public void SetSalesArea(SalesArea eSalesArea)
		{
			salesArea = eSalesArea;
			linkButton.Text = salesArea.Name;
			addressTextBox.Text = salesArea.Address;
		}

		protected void viewGroupLinkButton_Click(object sender, EventArgs e)
		{
			// Passes whatever SetSalesArea last stored in the field.
			SessionSingleton<LoginController>.Instance.SetCurrentSArea(salesArea);
		}

		private SalesArea salesArea;
	}
}
