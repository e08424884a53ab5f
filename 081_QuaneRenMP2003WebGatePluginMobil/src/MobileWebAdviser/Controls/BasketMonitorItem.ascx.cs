/*
 * Shows one receipt line: SetReceiptItem keeps the given ReceiptItem and fills the name, position
 * sum and quantity labels from it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class BasketMonitorItem : UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}

		public void SetReceiptItem(ReceiptItem item)
		{
			receiptItem = item;
			nameLabel.Text = receiptItem.ArticleName;
			priceLabel.Text = receiptItem.PositionSum.ToString();
			// The quantity text is the value formatted by UnitsHelper.GetQuantityValue, a space,
			// then the unit name.
			quantityLabel.Text = UnitsHelper.GetQuantityValue(receiptItem.PositionQuantity) +
				" " + receiptItem.UnitName;
		}

		private ReceiptItem receiptItem;
	}
}
