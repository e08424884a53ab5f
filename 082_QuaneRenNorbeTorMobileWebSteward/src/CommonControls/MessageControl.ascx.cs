/*
 * Shows a warning in a modal popup: ShowWarning puts the text into the label and then opens the
 * popup extender for the current response.
 */
using System;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    using System.Web.UI;

    public partial class MessageControl : UserControl
    {
        public void ShowWarning(string message)
        {
            messageLabel.Text = message;
            messageControlModalPopupExtender.Show();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
