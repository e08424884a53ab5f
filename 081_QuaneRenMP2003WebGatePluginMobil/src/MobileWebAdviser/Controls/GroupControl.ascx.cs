/*
 * One group entry in a list: the parent passes in a group with SetGroup, which captions the link,
 * and a click hands that group to TrayController and opens the tray form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using Entities = QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class GroupControl : System.Web.UI.UserControl
    {
        // Переменные
        //
        private QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities.Group group = null;

        // Обработчики
        //
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void SetGroup(QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities.Group group)
        {
            // The field is not kept across requests, so a click sees a group only if SetGroup ran
            // on this instance in the same postback before events fire; otherwise null is passed
            // on.
            this.group = group;
            // A null group yields an empty caption.
            viewGroupLinkButton.Text = (group == null) ? String.Empty : group.Name;
        }

        protected void viewGroupLinkButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<TrayController>.Instance.SetGroupToShow(this.group);
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }
    }
}
