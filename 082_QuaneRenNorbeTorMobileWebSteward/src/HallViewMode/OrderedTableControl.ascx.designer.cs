namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    public partial class OrderedTableControl
    {
        protected global::System.Web.UI.WebControls.LinkButton tableSelectButtom;

        protected global::System.Web.UI.WebControls.Label tableLabel;

        protected global::System.Web.UI.WebControls.Image Image1;
    }
}
