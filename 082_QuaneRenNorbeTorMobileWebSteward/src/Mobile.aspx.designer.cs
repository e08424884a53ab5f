namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public partial class MobileSteward
    {
        protected global::System.Web.UI.WebControls.PlaceHolder mobileStewardContentPanel;

        protected global::System.Web.UI.WebControls.PlaceHolder mobileStewardFooterPlaceHolder;
    }
}
