namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode
{
    public partial class DeleteOrderModeControl
    {
        protected global::System.Web.UI.WebControls.Label hallNameLabel;

        protected global::System.Web.UI.WebControls.Label tableNameLabel;

        protected global::QuaneRen.POSWebPanels.MulticolumnTableControl deleteOrderPlaceHolder;

        protected global::System.Web.UI.WebControls.ImageButton deleteOrderApplyButton;

        protected global::System.Web.UI.WebControls.ImageButton deleteOrderCancelButton;

        protected global::System.Web.UI.WebControls.Panel cancelReasonSelectPanel;

        protected global::System.Web.UI.WebControls.PlaceHolder cancelReasonModelPanelPlaceHolder;

        protected global::System.Web.UI.WebControls.Button closeButton;

        protected global::AjaxControlToolkit.ModalPopupExtender modalPopupExtender;

        protected global::System.Web.UI.WebControls.Button invisibleButton;
    }
}
