namespace QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode
{
    public partial class ModificatorsSelectModeControl
    {
        protected global::System.Web.UI.WebControls.PlaceHolder modificatorsSelectModeHeaderPlaceHolder;

        protected global::QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanel lastItemInfoControl;

        protected global::System.Web.UI.WebControls.PlaceHolder lastAddedModificatorPlaceHolder;

        protected global::QuaneRen.POSWebPanels.MulticolumnTableControl modificatorsPlaceHolder;

        protected global::System.Web.UI.WebControls.ImageButton modificatorsSelectApplyButton;

        protected global::QuaneRen.POSWebPanels.WhitePanel modificatorsSelectCancelPanel;

        protected global::System.Web.UI.WebControls.ImageButton modificatorsSelectCancelButton;
    }
}
