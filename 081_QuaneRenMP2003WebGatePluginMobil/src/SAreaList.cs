/*
 * Lists sales areas. On each load, postbacks included, it clears itemsPanel and adds one
 * SAreaSheetControl for each area returned by SelectSalesAreaController.GetSalesAreas, in list
 * order.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser
{
	public class SAreaList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel itemsPanel;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			itemsPanel.Controls.Clear();
			
			List<SalesArea> list = SessionSingleton<SelectSalesAreaController>.Instance.GetSalesAreas();
			SAreaSheetControl sheetControl;
			foreach(SalesArea salesArea in list)
			{
				// The cast only holds if the path in UrlHelper points to a control of this type;
				// SetSalesArea runs before the control is added to the panel.
				sheetControl = (SAreaSheetControl)LoadControl(UrlHelper.SAreaSheetControl);
				sheetControl.SetSalesArea(salesArea);
				itemsPanel.Controls.Add(sheetControl);
			}
		}
	}
}
