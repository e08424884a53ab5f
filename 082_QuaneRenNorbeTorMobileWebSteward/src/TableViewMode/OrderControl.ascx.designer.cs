namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    public partial class OrderControl
    {
        protected global::System.Web.UI.WebControls.LinkButton orderSelectButton;

        protected global::System.Web.UI.WebControls.Label orderNumberLabel;

        protected global::System.Web.UI.WebControls.Label costLabel;

        protected global::System.Web.UI.WebControls.Label dateLabel;

        protected global::System.Web.UI.WebControls.Label creationTimeLabel;

        protected global::System.Web.UI.WebControls.Image ownerImage;

        protected global::System.Web.UI.WebControls.Panel backPanel;
    }
}
