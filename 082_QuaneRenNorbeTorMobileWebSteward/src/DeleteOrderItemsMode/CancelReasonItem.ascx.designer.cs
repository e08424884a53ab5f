namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode
{
    public partial class CancelReasonItem
    {
        protected global::System.Web.UI.WebControls.LinkButton selectCancelReasonButton;

        protected global::System.Web.UI.WebControls.Label cancelReasonName;
    }
}
