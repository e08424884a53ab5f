/*
 * Holds the app-relative paths (prefixed "~/") to pages and user controls that are used for
 * redirects and LoadControl calls, plus one script name. DefaultPage and TrayForm hold the same
 * path, so ErrorPage's fallback lands on the tray page.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser
{
	internal static class UrlHelper
	{
		public static readonly string TrayForm = "~/Tray.aspx";
		public static readonly string SelectSalesAreaForm = "~/SelectSaleaArea.aspx";
		
		public static readonly string PaymentForm = "~/PaymentForm.aspx";

		public static readonly string SAreaListForm = "~/SAreaList.aspx";

		public static readonly string DefaultPage = "~/Tray.aspx";
	
		public static readonly string Basket = "~/BasketForm.aspx";

		public static readonly string ArticlePacks = "~/ArticlePacks.aspx";
		
		public static readonly string DiscountCardForm = "~/DiscountCardForm.aspx";
		
		public static readonly string ArticlePackInfoForm = "~/ArticlePackInfo.aspx";

		public static readonly string DialogForm = "~/ErrorPage.aspx";

		public static readonly string NotEstimatedPacks = "~/NotEstimatedPacks.aspx";
		public static readonly string LoginForm = "~/LoginForm.aspx";
		public static readonly string PackPropertyForm = "~/PackPropertyForm.aspx";
		
		/// <summary>
		/// Control paths must lead to .ascx files whose classes match the casts at the call sites,
		/// such as the PackPropertyControl cast in PackPropertyForm.
		/// </summary>
		public static readonly string GroupControl = "~/Controls/GroupControl.ascx";
		public static readonly string SaleaAreaControl = "~/Controls/SalesAreaControl.ascx";
		public static readonly string SAreaSheetControl = "~/Controls/SAreaSheetControl.ascx";
		public static readonly string StockArticlePackControl = "~/Controls/StockArticlePackControl.ascx";

		public static readonly string BasketmonitorItemControl = "~/Controls/BasketMonitorItem.ascx";
		public static readonly string BasketMonitorControl = "~/Controls/BasketMonitor.ascx";

		public static readonly string BasketItemControl = "~/Controls/BasketItemControl.ascx";
		public static readonly string ArticleBaseControl = "~/Controls/ArticleBaseControl.ascx";
		public static readonly string PagerControlPath = "~/Controls/PagerControl.ascx";
		public static readonly string NotEstimatedItemControl = "~/Controls/NotEstimatedItem.ascx";

		public static readonly string PackPropertyControl = "~/Controls/PackPropertyControl.ascx";
		
		/// <summary>
		/// Holds a script name rather than a path.
		/// </summary>
		public static readonly string OpenPageScriptName = "OpenWindow";
	}
}
