namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    public partial class BlockedTableControl
    {
        protected global::System.Web.UI.WebControls.Label tableLabel;
    }
}
