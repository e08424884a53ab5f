/*
 * Displays one receipt line of the basket and lets the user delete it. Assigning ReceiptItem
 * copies the item's name, quantity, sum, discount and unit straight into the labels. The delete
 * button removes the stored item through BasketController and then redirects to the basket page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;


namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public class BasketItemControl : System.Web.UI.UserControl
	{
		private ReceiptItem receiptItem;
		protected System.Web.UI.WebControls.Label labelName;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label priceLabel;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label discountValueLabel;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label labelQuantity;
		protected System.Web.UI.WebControls.Label unitName;
		protected System.Web.UI.WebControls.LinkButton deleteItemButton;
		
		
		//***********************Загрузка по требованию*******************
		
		protected void Page_Load(object sender, System.EventArgs e)
		{

		}

		//*****************Загрузка и получение значений
			
		public ReceiptItem ReceiptItem
		{
			get
			{
				return receiptItem;
			}
			set
			{
				receiptItem = value;
				// Labels are written only at assignment, so later changes to the item are not
				// shown until it is assigned again. Quantity goes through
				// UnitsHelper.GetQuantityValue; sums use plain ToString.
				labelName.Text = receiptItem.ArticleName;
				labelQuantity.Text = UnitsHelper.GetQuantityValue(receiptItem.PositionQuantity);
				priceLabel.Text = receiptItem.PositionSum.ToString();
				discountValueLabel.Text = receiptItem.DiscountSum.ToString();
				unitName.Text = receiptItem.UnitName;
			}
		}
		

		
		protected void deleteItemButton_Click(object sender, System.EventArgs e)
		{
			// receiptItem is a plain field, so ReceiptItem must have been assigned again during
			// this request for the right item to be removed.
			SessionSingleton<BasketController>.Instance.RemoveItem(ReceiptItem);
			ApplicationGlobal.Instance.Redirect(UrlHelper.Basket);
		}
	}
}
