/*
 * Routes cashier payment, cancellation and refund requests by payment type. Each public method
 * first demands the cashier permission that matches the type and the operation, then for some
 * types passes the PaymentInfo on to a further step. Card and bonus operations go to one
 * BankTerminalPaymentController, created with the session in the constructor, after the matching
 * terminal TransactionType has been written onto the PaymentInfo. NoFiscal payments open a reason
 * dialog and store the chosen reason on the same object. The PaymentInfo is changed in place, so
 * callers read the transaction type and reason back from the instance they passed in.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement
{
    public class PaymentController : CommonController
    {
        /// <summary>
        /// Shared by every card and bonus operation of this controller. The caller selects the kind
        /// of operation only through PaymentInfo.TransactionType, which is set just before each
        /// Payment call.
        /// </summary>
        private BankTerminalPaymentController bankTerminalPaymentController;

        public PaymentController(ISession session) : base(session)
        {
            bankTerminalPaymentController = new BankTerminalPaymentController(session);
        }

        /// <summary>
        /// Wraps the amount and type in a new PaymentInfo and runs the routing below on it. It
        /// returns that same instance, so the caller gets any TransactionType or Reason the routing
        /// filled in.
        /// </summary>
        public PaymentInfo Payment(Money sum, PaymentType paymentType, PrintDocType printDocType)
        {
            var paymentInfo = new PaymentInfo(paymentType, sum);
            Payment(paymentInfo, printDocType);
            return paymentInfo;
        }

        /// <summary>
        /// The permission depends on printDocType: PrintDocType.Refund requires the refund
        /// permission of the type, and every other document type requires the pay permission. The
        /// demand comes before any terminal call or dialog.
        /// </summary>
        public void Payment(PaymentInfo paymentInfo, PrintDocType printDocType)
        {
            switch (paymentInfo.PaymentType)
            {
                // NotPayment and any value not listed below both throw the same
                // MPControllerException, so no permission is checked for them.
                case PaymentType.NotPayment:
                    throw new MPControllerException(CultureStrings.NotPaymentType);
                // For Cash and Giftcard, this method does nothing beyond the permission demand; no
                // terminal or dialog step follows.
                case PaymentType.Cash:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundCash));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPayCash));
                        break;
                    }
                case PaymentType.Card:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundCard));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPayCard));
                        // Reached only after the card permission demand has returned, so the
                        // terminal is contacted only for a permitted cashier.
                        PaymentCard(paymentInfo);
                        break;
                    }
                case PaymentType.Bonus:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundBonus));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPayBonus));
                        PaymentBonus(paymentInfo);
                        break;
                    }
                case PaymentType.Giftcard:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundGiftCard));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPayGiftCard));
                        break;
                    }
                case PaymentType.NoFiscal:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundNoFiscal));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionPayNoFiscal));
                        // Opens the reason dialog; the payment goes on whether or not a reason is
                        // chosen.
                        PaymentNoFiscal(paymentInfo);
                        break;
                    }
                default:
                    {
                        throw new MPControllerException(CultureStrings.NotPaymentType);
                    }
            }
        }

        /// <summary>
        /// Demands the void permission of the type whatever the document type is. Only Card and
        /// Bonus are sent on to the terminal, as CancelCard and CancelBonus transactions; Cash,
        /// Giftcard and NoFiscal stop after the permission demand.
        /// </summary>
        public void CancelPayment(PaymentInfo paymentInfo, PrintDocType printDocType)
        {
            switch (paymentInfo.PaymentType)
            {
                case PaymentType.NotPayment:
                    throw new MPControllerException(CultureStrings.NotPaymentType);
                case PaymentType.Cash:
                    {
                        Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidCash));
                        break;
                    }
                case PaymentType.Card:
                    {
                        Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidCard));
                        CancelCard(paymentInfo);
                        break;
                    }
                case PaymentType.Bonus:
                    {
                        Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidBonus));
                        CancelBonus(paymentInfo);
                        break;
                    }
                case PaymentType.Giftcard:
                    {
                        Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidGiftCard));
                        break;
                    }
                case PaymentType.NoFiscal:
                    {
                        Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidNoFiscal));
                        break;
                    }
                default:
                    {
                        throw new MPControllerException(CultureStrings.NotPaymentType);
                    }
            }
        }

        /// <summary>
        /// For a Refund document it demands the refund permission, and for any other document type
        /// the void permission of the same payment type. Card and Bonus are then sent to the
        /// terminal as RefundCard and RefundBonus transactions, and the other types stop after the
        /// demand.
        /// </summary>
        public void RefundPayment(PaymentInfo paymentInfo, PrintDocType printDocType)
        {
            switch (paymentInfo.PaymentType)
            {
                case PaymentType.NotPayment:
                    throw new MPControllerException(CultureStrings.NotPaymentType);
                case PaymentType.Cash:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundCash));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidCash));
                        break;
                    }
                case PaymentType.Card:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundCard));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidCard));
                        RefundCard(paymentInfo);
                        break;
                    }
                case PaymentType.Bonus:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundBonus));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidBonus));
                        RefundBonus(paymentInfo);
                        break;
                    }
                case PaymentType.Giftcard:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundGiftCard));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidGiftCard));
                        break;
                    }
                case PaymentType.NoFiscal:
                    {
                        if (printDocType == PrintDocType.Refund)
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionRefundNoFiscal));
                        else
                            Session.PermissionChecker.DemandPermission(CashDeskPermissions.GetPermission(CashierPermissions.PermissionVoidNoFiscal));
                        break;
                    }
                default:
                    {
                        throw new MPControllerException(CultureStrings.NotPaymentType);
                    }
            }
        }

        /// <summary>
        /// Each of these helpers overwrites TransactionType before the terminal call, so the
        /// terminal controller learns from the object alone whether to pay, cancel or refund, and
        /// whether by card or bonus.
        /// </summary>
        private void PaymentBonus(PaymentInfo paymentInfo)
        {
            paymentInfo.TransactionType = QuaneRen.Devices.BankTerminals.TransactionType.PaymentBonus;
            bankTerminalPaymentController.Payment(paymentInfo);
        }

        private void PaymentCard(PaymentInfo paymentInfo)
        {
            paymentInfo.TransactionType = QuaneRen.Devices.BankTerminals.TransactionType.PaymentCard;
            bankTerminalPaymentController.Payment(paymentInfo);
        }

        /// <summary>
        /// Shows the reason dialog modally. Reason is set only when ShowModal returns true;
        /// otherwise any Reason already on the PaymentInfo is left unchanged.
        /// </summary>
        private void PaymentNoFiscal(PaymentInfo paymentInfo)
        {
            var dlg = new RefundReasonController(Session);
            if(dlg.ShowModal(TxtBinCls.PaymentNoFiscal))
            {
                paymentInfo.Reason = dlg.SelectedReason;
            }
        }

        private void CancelCard(PaymentInfo paymentInfo)
        {
            paymentInfo.TransactionType = QuaneRen.Devices.BankTerminals.TransactionType.CancelCard;
            bankTerminalPaymentController.Payment(paymentInfo);
        }

        private void CancelBonus(PaymentInfo paymentInfo)
        {
            paymentInfo.TransactionType = QuaneRen.Devices.BankTerminals.TransactionType.CancelBonus;
            bankTerminalPaymentController.Payment(paymentInfo);
        }

        private void RefundCard(PaymentInfo paymentInfo)
        {
            paymentInfo.TransactionType = QuaneRen.Devices.BankTerminals.TransactionType.RefundCard;
            bankTerminalPaymentController.Payment(paymentInfo);
        }

        private void RefundBonus(PaymentInfo paymentInfo)
        {
            paymentInfo.TransactionType = QuaneRen.Devices.BankTerminals.TransactionType.RefundBonus;
            bankTerminalPaymentController.Payment(paymentInfo);
        }
    }
}
