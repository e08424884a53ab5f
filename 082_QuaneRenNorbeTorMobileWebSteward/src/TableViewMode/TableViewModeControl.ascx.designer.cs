namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    public partial class TableViewModeControl
    {
        protected global::System.Web.UI.WebControls.Label hallNameLabel;

        protected global::System.Web.UI.WebControls.Label tableNameLabel;

        protected global::QuaneRen.POSWebPanels.MulticolumnTableControl tableViewPlaceHolder;

        protected global::System.Web.UI.WebControls.ImageButton createOrderButton;

        protected global::System.Web.UI.WebControls.ImageButton deleteOrderButton;

        protected global::System.Web.UI.WebControls.ImageButton backToHallViewModeButton;
    }
}
