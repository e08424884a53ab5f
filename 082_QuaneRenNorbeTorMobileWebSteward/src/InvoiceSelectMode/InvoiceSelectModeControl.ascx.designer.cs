namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    public partial class InvoiceSelectModeControl
    {
        protected global::System.Web.UI.WebControls.PlaceHolder invoiceSelectModeHeaderPlaceHolder;

        protected global::QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanel lastItemInfoControl;

        protected global::System.Web.UI.WebControls.PlaceHolder lastAddedPackPlaceHolder;

        protected global::System.Web.UI.WebControls.ImageButton addModificatorsButton;

        protected global::QuaneRen.POSWebPanels.MulticolumnTableControl invoiceSelectModePlaceHolder;

        protected global::QuaneRen.POSWebPanels.WhitePanel levelUpPanel;

        protected global::System.Web.UI.WebControls.ImageButton levelUpButton;

        protected global::System.Web.UI.WebControls.ImageButton confirmModeButton;

        protected global::QuaneRen.POSWebPanels.WhitePanel invoiceSelectApplyPanel;

        protected global::System.Web.UI.WebControls.ImageButton invoiceSelectApplyButton;

        protected global::System.Web.UI.WebControls.ImageButton invoiceSelectCancelButton;

        protected global::QuaneRen.POSWebPanels.WhitePanel addTarificationItemPanel;

        protected global::System.Web.UI.WebControls.ImageButton addTarificationItemButtom;

        protected global::System.Web.UI.WebControls.PlaceHolder invoiceSelectModeFooterPlaceHolder;
    }
}
