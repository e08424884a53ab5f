/*
 * Shows the controller's message text on each load; the apply button lets the controller run
 * whatever apply action it holds.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using ModesManagment;

    public partial class MessagesViewModeControl : MobileStewardModeControl<MessagesViewModeController, IMessagesViewModeController>
    {
        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            // Read again on every load, so the label always shows the controller's current
            // message.
            messageLabel.Text = Controller.Message;
        }

        protected void applyButton_Click(object sender, EventArgs e)
        {
            Controller.ProceedApplyAction();
        }
    }
}
