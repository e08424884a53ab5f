namespace QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode
{
    public partial class MessagesViewModeControl
    {
        protected global::System.Web.UI.WebControls.Label messageLabel;

        protected global::System.Web.UI.WebControls.Button applyButton;
    }
}
