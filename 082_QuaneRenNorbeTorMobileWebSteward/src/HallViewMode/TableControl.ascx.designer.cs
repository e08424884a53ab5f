namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    public partial class TableControl
    {
        protected global::System.Web.UI.WebControls.LinkButton tableSelectButtom;

        protected global::System.Web.UI.WebControls.Label tableLabel;
    }
}
