/*
 * Holds the app-relative paths of the page and user controls that the steward modes load. The
 * leading "~/" is resolved against the application root by ASP.NET, and the mode controllers shown
 * pass entries from here to TemplateControl.LoadControl in CreateControl. Entries are grouped by
 * the folder of the mode that uses them, with the shared controls under CommonControls.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward {
    public static class UrlHelper {
        /// <summary>
        /// The main page; every other entry is a user control.
        /// </summary>
        public static readonly string MobileSteward = "~/MobileSteward.aspx";
        public static readonly string LoginModeControl = "~/LoginMode/LoginModeControl.ascx";
        public static readonly string OrderedArticlePackControl = "~/CommonControls/OrderedArticlePackControl.ascx";
        public static readonly string HallTableOrderControl = "~/CommonControls/HallTableOrderControl.ascx";

        /// <summary>
        /// The shared controls below live under CommonControls and are not tied to one mode.
        /// </summary>
        public static readonly string QuantityEditControl = "~/CommonControls/QuantityEditControl.ascx";

        public static readonly string OrderInfoControl = "~/CommonControls/OrderInfoControl.ascx";

        public static readonly string ModificatorControl = "~/CommonControls/ModificatorControl.ascx";
        public static readonly string OrderItemControl = "~/CommonControls/OrderItemControl.ascx";
        public static readonly string InactiveOrderItemControl = "~/CommonControls/InactiveOrderItemControl.ascx";
        public static readonly string MessageControl = "~/CommonControls/MessageControl.ascx";

        public static readonly string TableViewModeControl = "~/TableViewMode/TableViewModeControl.ascx";
        public static readonly string TableViewOrderControl = "~/TableViewMode/OrderControl.ascx";
        public static readonly string TableViewPrintedOrderControl = "~/TableViewMode/PrintedOrderControl.ascx";

        public static readonly string HallViewModeControl = "~/HallViewMode/HallViewModeControl.ascx";
        public static readonly string HallViewModeTableControl = "~/HallViewMode/TableControl.ascx";
        public static readonly string HallViewModeOrderedTableControl = "~/HallViewMode/OrderedTableControl.ascx";
        public static readonly string HallViewModeBlockedTableControl = "~/HallViewMode/BlockedTableControl.ascx";

        /// <summary>
        /// InvoiceSelectModeController.CreateControl loads this control; the three entries after it
        /// sit in the same folder.
        /// </summary>
        public static readonly string InvoiceSelectModeControl = "~/InvoiceSelectMode/InvoiceSelectModeControl.ascx";
        public static readonly string InvoiceSelectGroupControl = "~/InvoiceSelectMode/GroupControl.ascx";
        public static readonly string InvoiceSelectGroupNavigateControl = "~/InvoiceSelectMode/GroupNavigateControl.ascx";
        public static readonly string InvoiceSelectPackArticleControl = "~/InvoiceSelectMode/PackArticleControl.ascx";

        /// <summary>
        /// Loaded by InvoiceConfirmModeController.CreateControl.
        /// </summary>
        public static readonly string InvoiceConfirmModeControl = "~/InvoiceConfirmMode/InvoiceConfirmModeControl.ascx";

        public static readonly string EditOrderModeControl = "~/EditOrderMode/EditOrderModeControl.ascx";

        /// <summary>
        /// Loaded by DeleteOrderItemsModeController.CreateControl; the next entry is in the same
        /// folder.
        /// </summary>
        public static readonly string DeleteOrderItemsModeControl = "~/DeleteOrderItemsMode/DeleteOrderItemsModeControl.ascx";
        public static readonly string DeleteOrderItemCancelReasonControl = "~/DeleteOrderItemsMode/CancelReasonItem.ascx";

        public static readonly string DeleteOrderModeControl = "~/DeleteOrderMode/DeleteOrderModeControl.ascx";
        public static readonly string DeleteOrderModeItemControl = "~/DeleteOrderMode/DeleteOrderItemControl.ascx";
        public static readonly string DeleteOrderCancelReasonControl = "~/DeleteOrderMode/DeleteOrderCancelReasonControl.ascx";

        public static readonly string QuantityEditorModeControl = "~/QuantityEditorMode/QuantityEditorModeControl.ascx";
        public static readonly string QuantityEditorCancelReasonControl = "~/QuantityEditorMode/QuantityEditorCancelReasonControl.ascx";

        public static readonly string MessagesViewModeControl = "~/MessagesViewMode/MessagesViewModeControl.ascx";

        /// <summary>
        /// The value stays on the following line of code, as with the next entry.
        /// </summary>
        public static readonly string ModificatorsSelectModeControl =
            "~/ModificatorsSelectMode/ModificatorsSelectModeControl.ascx";
        public static readonly string ModificatorsSelectItemControl =
            "~/ModificatorsSelectMode/ModificatorsSelectItemControl.ascx";
    }
}
