namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public partial class MessageControl
    {
        protected global::System.Web.UI.WebControls.Panel messageControlPanel;

        protected global::System.Web.UI.WebControls.Label messageLabel;

        protected global::System.Web.UI.WebControls.Button closeButton;

        protected global::AjaxControlToolkit.ModalPopupExtender messageControlModalPopupExtender;

        protected global::System.Web.UI.WebControls.Button messageControlEditInvisibleButton;
    }
}
