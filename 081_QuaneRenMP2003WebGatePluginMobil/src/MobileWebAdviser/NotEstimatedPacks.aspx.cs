/*
 * Lists the packs handed over by NotEstimatedPacksController.ShowNotEstimatedItems, one
 * NotEstimatedItem control per dictionary entry, and offers a way back to the tray form. The list
 * is built from session state on every load, postbacks included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.GUI;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class NotEstimatedPacks : System.Web.UI.Page
    {
        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            var notEstimated = SessionSingleton<NotEstimatedPacksController>.Instance.NotEstimatedPacks;

            if (notEstimated == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.DefaultPage);
            }
            
            // Entries appear in the dictionary's enumeration order; an empty dictionary leaves the
            // panel empty.
            foreach (var item in notEstimated)
            {
                var itemControl = (NotEstimatedItem)LoadControl(UrlHelper.NotEstimatedItemControl);
                itemControl.SetPack(item.Key, item.Value);
                itemsPanel.Controls.Add(itemControl);
            }
        }

        #endregion

        /// <summary>
        /// Returns to the tray form without clearing the stored dictionary.
        /// </summary>
        protected void orderButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }

    }
}
