/*
 * Master page for the steward screens. On each load it shows the current user panel with the
 * user's name when the session's modes controller reports an authenticated user. SetCaption lets
 * content pages set the main panel's header text. Logout is handed to the same session controller.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public class MobileStewardMaster : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder headPlaceHolder;
        protected HtmlForm masterForm;
        protected ScriptManager masterFormScriptManager;
        protected UpdatePanel masterFormUpdatePanel;
        protected HeaderedLightBlueWhitePanel mainPanel;
        protected ContentPlaceHolder mainPlaceHolder;
        protected Panel currentUserPanel;
        protected Label currentUserNameLabel;
        protected Label openLabel;
        protected LinkButton logoutButton;
        protected Label closeLabel;
        protected UpdateProgress masterFormUpdateProgress;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The panel is only ever made visible here; for an unauthenticated session its
            // visibility stays as declared in markup.
            if (SessionSingleton<MobileStewardModesController>.Instance.IsAuthenticated)
            {
                currentUserPanel.Visible = true;
                currentUserNameLabel.Text = SessionSingleton<MobileStewardModesController>.Instance.CurrentUser.Name;
               
            }
        }

        public void SetCaption(string caption)
        {
            mainPanel.HeaderText = caption;
        }

        protected void logoutButton_OnClick(object sender, EventArgs e)
        {
            // Logout is left wholly to the session controller; this page does not hide the user
            // panel itself.
            SessionSingleton<MobileStewardModesController>.Instance.Logout();
        }
    }
}
