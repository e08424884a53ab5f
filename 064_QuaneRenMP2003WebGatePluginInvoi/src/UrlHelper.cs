/*
 * Gathers the application-relative paths of pages, used with Redirect, and of user controls, used
 * with LoadControl.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor
{
    /// <summary>
    /// The "~/" prefix is resolved against the application root, so the paths hold wherever the
    /// application is mounted.
    /// </summary>
    static class UrlHelper
    {
        public static readonly string TrayForm = "~/Tray.aspx";
        public static readonly string SelectSalesAreaForm = "~/SelectSaleaArea.aspx";
        /// <summary>
        /// DefaultPage and TrayForm hold the same path, so pages that fall back to the default page
        /// end on the tray.
        /// </summary>
        public static readonly string DefaultPage = "~/Tray.aspx";
        public static readonly string Basket = "~/BasketForm.aspx";
        public static readonly string ArticlePacks = "~/ArticlePacks.aspx";
        public static readonly string DiscountCardForm = "~/DiscountCardForm.aspx";
        public static readonly string ArticlePackInfoForm = "~/ArticlePackInfo.aspx";
        public static readonly string DialogForm = "~/ErrorPage.aspx";
        public static readonly string NotEstimatedPacks = "~/NotEstimatedPacks.aspx";
        /// <summary>
        /// The paths from here on name .ascx user controls rather than pages, and are meant for
        /// LoadControl rather than Redirect.
        /// </summary>
        public static readonly string GroupControl = "~/Controls/GroupControl.ascx";
        public static readonly string SaleaAreaControl = "~/Controls/SalesAreaControl.ascx";
        public static readonly string StockArticlePackControl = "~/Controls/StockArticlePackControl.ascx";
        public static readonly string BasketmonitorItemControl = "~/Controls/BasketMonitorItem.ascx";
        public static readonly string BasketMonitorControl = "~/Controls/BasketMonitor.ascx";
        public static readonly string BasketItemControl = "~/Controls/BasketItemControl.ascx";
        public static readonly string ArticleBaseControl = "~/Controls/ArticleBaseControl.ascx";
        public static readonly string PagerControlPath = "~/Controls/PagerControl.ascx";
        public static readonly string NotEstimatedItemControl = "~/Controls/NotEstimatedItem.ascx";
    }
}
