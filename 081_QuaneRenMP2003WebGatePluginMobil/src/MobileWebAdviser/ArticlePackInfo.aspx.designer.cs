namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class ArticlePackInfo
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label fullNameLabel;
        protected global::System.Web.UI.WebControls.TextBox fullNameTextBox;
        protected global::System.Web.UI.WebControls.Label packNameLabel;
        protected global::System.Web.UI.WebControls.TextBox packNameTextBox;
        protected global::System.Web.UI.WebControls.Label packPrice;
        protected global::System.Web.UI.WebControls.TextBox priceTextBox;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox descriptionTextBox;
        protected global::System.Web.UI.WebControls.LinkButton backButton;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonToBasket;
    }
}
