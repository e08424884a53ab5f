/*
 * Lists the sales areas from SelectSalesAreaController, adding one SalesAreaControl per area and
 * rebuilding the list on each request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Entities = QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser
{
    public partial class SelectSaleaArea : System.Web.UI.Page
    {
        // Обработчики
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            // Rebuilt on postbacks too, because each SalesAreaControl keeps its area only in a
            // field and needs SetSalesArea called again before its click event runs.
            itemsPanel.Controls.Clear();

            // чтение из базы параметров склада
            //
            List<Entities.SalesArea> salesAreas = SessionSingleton<SelectSalesAreaController>.Instance.GetSalesAreas();

            // пробежимся по полученным контролам
            //
            SalesAreaControl salesAreaControl;
            // An empty list leaves the panel empty, with no message.
            foreach (Entities.SalesArea entitiesSalesArea in salesAreas)
            {
                // Each control is loaded from UrlHelper.SaleaAreaControl and given its area before
                // it joins the panel.
                salesAreaControl = (SalesAreaControl)LoadControl(UrlHelper.SaleaAreaControl);
                salesAreaControl.SetSalesArea(entitiesSalesArea);

                itemsPanel.Controls.Add(salesAreaControl);
            }

        }
    }
}
