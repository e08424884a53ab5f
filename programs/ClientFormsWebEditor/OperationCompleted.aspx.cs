using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Итог операции (UrlHelper.OperationCompletedForm): the message and the next page that the data
    /// accessor left in the session.
    /// </summary>
    public partial class OperationCompleted : Page
    {
        protected Label messageLabel;
        protected HyperLink continueLink;

        protected void Page_Load(object sender, EventArgs e)
        {
            StateController state = SessionSingleton<StateController>.Instance;
            messageLabel.Text = state.OperationCompletedMessage;
            continueLink.NavigateUrl = state.RedirectUrl.Length == 0 ? UrlHelper.LoginForm : state.RedirectUrl;
        }
    }
}
