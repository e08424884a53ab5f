/*
 * Defines what the domain layer gets from its host: the print manager, data holder, cash profile,
 * online services, current cashier, session and currencies, and the discount library. It also
 * covers permission checks, message boxes, wait indicators, reopening the workday and
 * bank-terminal payment. DomainActions lists the screens and operations the domain can ask the
 * host to run through RunDomainAction. MessageType sets the kind of box ShowDomainMessage shows.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Values are implicit and count from zero in the order they are declared, so inserting a
    /// member shifts every later value. If these values are ever stored or compared as numbers, add
    /// new actions after ClientWithdraw.
    /// </summary>
    public enum DomainActions
    {
        CashierLogin,
        // поднять права
        RisePermissions,
        EnterReceiptBody,
        Exit,
        ExitReceiptBody,
        RefreshReceiptBody,
        RefreshRestaurantReceiptBody,
        SetSettings,
        EnterExtendedMenu,
        ExitExtendedMenu,
        EnterCashierMenu,
        EnterPrinterMenu,
        EnterReportMenu,
        EnterAdminMenu,
        CashIO,
        RefundFind,
        RefundReasonEnter,
        RefundBodyEnter,
        NulabelFind,
        NulabelBodyEnter,
        ChooseRefundEnter,
        CancelReceiptItemEnter,
        CancelReceiptItemHide,
        FindArticleEnter,
        ShowWait,
        HideWait,
        ExtReportParam,
        ExitRefundReceiptBody,
        ChooseManualDiscountEnter,
        ChooseManualDiscountExit,
        ManualDiscountInputEnter,
        ChoosePostponedReceiptEnter,
        ChoosePostponedReceiptExit,
        AvansReceiptEnter,
        AvansReceiptExit,
        EnterAvansReceiptBody,
        ExitAvansReceiptBody,
        HideAllForms,
        EnterHallChoise,
        ExitHallChoise,
        EnterHall,
        ExitHall,
        EnterPlace,
        ExitPlace,
        VirtualKeyboardEnter,
        VirtualQuantityKeyboardEnter,
        VirtualNumberKeyboardEnter,
        VirtualMoneyKeyboardEnter,
        VirtualDecimalKeyboardEnter,
        EnterExtReport,
        ExitExtReport,
        EnterFastReport,
        EnterOrders,
        ExitOrders,
        UpdateOrders,
        WaiterEnter,
        MoveOrderEnter,
        MoveOrderExit,
        DevideOrderEnter,
        DevideOrderExit,
        PerformanceEnter,
        PerformanceExit,
        CancelOrderReasonEnter,
        PaymentReasonEnter,
        TarifficationInfoEnter,
        EnterExitMenu,
        OnlineArtExtParamsEnter,
        BankTerminalExtParamsEnter,
        MyOrdersEnter,
        OrderListEnter,
        ChooseArticle,
        ChooseBankTerminalModal,
        AccountsInfoEnter,
        EnterFindArticleExt,
        FindArticleExtExit,
        IsUserPrinterReportLoaded,
        ShowUserPrinterReport,
        DoInGuidThread,
        ShowFromTray,
        HideToTray,
        ReceiptItemPackEnter,
        ShowBankTerminalUserForm,
        IsBankTerminalUserFormLoaded,
        EnterDateTime,
        NulabelReasonEnter,
        EnterExchangeRates,
        ReceiptSalesExtParamsEnter,
        SetFocus,
        ChooseFullArticleEnter,
        ExtReceiptSystemParamsEnter,
        ChooseItem,
        ClientWithdraw
    }

    public enum MessageType
    {
        Info,
        Warning,
        Error,
        Question,
        ErrorQuestion,
        WarningQuestion,
        // names of the processing cash desk (091)
        ErrorConfirm = ErrorQuestion,
        WarningConfirm = WarningQuestion
    }

    public interface IDomainCommon
    {
        IPrintManager PrintManager { get; }
        DataHolder DataHolder { get; }
        CashProfile CurrentCashProfile { get; }
        ICashDeskOnlineService CashDeskOnlineService { get; }
        string CurrentCashierName { get; }
        int CurrentCashierId { get; }
        bool IsBlockReceiptOpening { get; }
        bool CheckPermission(CashierPermissions pvg);
        bool CheckPermissionNotRisePermissions(CashierPermissions pvg);
        bool ShowDomainMessage(MessageType msgType, string message);
        bool ShowDomainMessage(MessageType msgType, bool useStackMsg, string message);
        void CloseAllMessageForm();
        void RunDomainAction(DomainActions action);
        /// <summary>
        /// Both overloads take a DomainActions value. Only this one passes extra data and returns
        /// an object array.
        /// </summary>
        object[] RunDomainAction(DomainActions action, object extData);
        SessionInfo GetSeesionInfo(int sessionId);
        SessionInfo SessionInfo { get; }
        List<CurrencyInfo> AllCurrencies { get; }
        void ShowWait(string message);
        void HideWait();
        IDiscount DiscountLib { get; }
        void ReOpenWorkDay();
        void BankTerminalPayment(PaymentData paymentData);
    }
}
