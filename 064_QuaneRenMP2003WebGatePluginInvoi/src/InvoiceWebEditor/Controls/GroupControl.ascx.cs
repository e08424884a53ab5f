/*
 * Shows one group's name and, when clicked, makes that group the tray's current group and opens
 * the tray page.
 */
using System;
using System.Web.UI;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    public partial class GroupControl : System.Web.UI.UserControl
    {
        Group group;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void SetGroup(Group group)
        {
            // The group lives only in this control instance, so SetGroup must run on each request
            // before the click handler, or the click passes null.
            this.group = group;
            nameLabel.Text = group.Name;
        }

        protected void viewGroupLinkButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<TrayController>.Instance.SetGroupToShow(group);
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }
    }
}
