/*
 * Shows a configured message when a non-cancelled receipt item carries one of the configured bonus
 * offer ids. Each message is shown once per receipt and subsystem. The receipts field records, for
 * each receipt number and subsystem, the params already shown. Entering payment mode clears the
 * payment window record. Receipt_add_subtotal_and_create_copy clears both print records.
 * BonusOffer_changed is handled whatever the subsystem's event list says: it drops the receipt's
 * record, so its messages can show again. A record is created the first time a receipt passes the
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals.CashDesk;

using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.CashDeskEventService;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    public class BonusOfferIdMessageCenterClient : MessageCenterClient<BonusOfferIdMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region Соедржит описание параметра
        public class MessageParam : MessageParamBase
        {
            #region Конструкторы
            public MessageParam() : base() { }

            const string bonusOfferSeparator = ",";

            /// <summary>
            /// Bonus offer ids parsed from the condition. Entries that are not numbers are skipped,
            /// so "4,,a,8" gives [4, 8].
            /// </summary>
            List<int> bonusOffers = new List<int>();
            #endregion

            #region MessageParamBase Members

            /// <summary>
            /// Each call appends to the list and does not replace it.
            /// </summary>
            public override void Parse(string condition)
            {
                string[] bonusOfferCodes = condition.Split(bonusOfferSeparator.ToCharArray());
                int bonusOfferId;
                foreach (string str in bonusOfferCodes)
                    if (int.TryParse(str, out bonusOfferId))
                        this.bonusOffers.Add(bonusOfferId);
            }

            public bool CheckBonusOffer(int bonusOfferId)
            {
                return this.bonusOffers.Contains(bonusOfferId);
            }
            #endregion
        }
        #endregion

        #region Обязательная информация

        public string ClientName
        {
            get { return CultureStrings.MCCBonusOfferIdName; }
        }

        public override Guid ClientId
        {
            get { return new Guid("{FD206667-8F48-4143-8955-813EB0097AB1}"); }
        }

        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("BottomLine", CultureStrings.MCCBonusOfferIdBottomComment);
                result.Add("PaymentWindow", CultureStrings.MCCBonusOfferIdBottomComment);
                result.Add("ReceiptPrint", CultureStrings.MCCBonusOfferIdBottomComment);
                result.Add("ReceiptSecondaryPrint", CultureStrings.MCCBonusOfferIdSecondaryPrintBottomComment);
                return result;
            }
        }
        #endregion

        #region Проверка событий

        /// <summary>
        /// Maps receipt system number to subsystem to the params already sent, so a message is not
        /// repeated for the same receipt.
        /// </summary>
        Dictionary<int, Dictionary<ICashDeskMessage, List<MessageParam>>> receipts = new Dictionary<int, Dictionary<ICashDeskMessage, List<MessageParam>>>();

        /// <summary>
        /// The method is synchronized because it changes the shared receipts map. When the flag is
        /// true, the receipt must be in payment mode; BonusOffer_changed skips that check.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParam> subsystemMessages, IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode)
        {
            List<MessageInfo> result = new List<MessageInfo>();

            if (new List<CashDeskEvents>(events).Contains(eventCode) || eventCode == CashDeskEvents.BonusOffer_changed)
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {   
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                    {
                        // Dropping the whole entry lets every subsystem send this receipt's offer
                        // messages again.
                        if (eventCode == CashDeskEvents.BonusOffer_changed)
                            this.receipts.Remove(receipt.SystemNumber);
                        else if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode)
                        {
                            if (eventCode == CashDeskEvents.Receipt_enter_payment_mode && this.receipts.ContainsKey(receipt.SystemNumber))
                                this.receipts[receipt.SystemNumber][this.PaymentWindowMessageSubsystem].Clear();

                            if (eventCode == CashDeskEvents.Receipt_add_subtotal_and_create_copy && this.receipts.ContainsKey(receipt.SystemNumber))
                                this.receipts[receipt.SystemNumber][this.ReceiptPrintMessageSubsystem].Clear();

                            if (eventCode == CashDeskEvents.Receipt_add_subtotal_and_create_copy && this.receipts.ContainsKey(receipt.SystemNumber))
                                this.receipts[receipt.SystemNumber][this.ReceiptSecondaryPrintMessageSubsystem].Clear();

                            // Adds an empty list for each of the four subsystems. msgSubsystem
                            // must be one of these objects, or the indexer below throws.
                            if (!this.receipts.ContainsKey(receipt.SystemNumber))
                            {
                                Dictionary<ICashDeskMessage, List<MessageParam>> subsystems = new Dictionary<ICashDeskMessage, List<MessageParam>>();
                                subsystems.Add(this.BottomLineMessageSubsystem, new List<MessageParam>());
                                subsystems.Add(this.PaymentWindowMessageSubsystem, new List<MessageParam>());
                                subsystems.Add(this.ReceiptPrintMessageSubsystem, new List<MessageParam>());
                                subsystems.Add(this.ReceiptSecondaryPrintMessageSubsystem, new List<MessageParam>());

                                this.receipts.Add(receipt.SystemNumber, subsystems);
                            }
                            // For each param, only the first non-cancelled item whose BonusId
                            // matches counts, and both paths then break. If the param is already
                            // recorded, nothing is sent. So a param gives at most one message per
                            // receipt and subsystem, however many items match. For example, items
                            // with offers 4, 4 and 8 against a param listing [4, 8] still give one
                            // message.
                            foreach (MessageParam bonus in subsystemMessages)
                                foreach (Receipt.ReceiptItem item in receipt.ReceiptItems)
                                    if (!item.IsCancel && bonus.CheckBonusOffer(item.BonusId))
                                    {
                                        if (this.receipts[receipt.SystemNumber][msgSubsystem].Contains(bonus))
                                            break;
                                        this.receipts[receipt.SystemNumber][msgSubsystem].Add(bonus);
                                        result.Add(this.ParseMessageStirng(bonus.Text, receipt));
                                        break;
                                    }
                        }
                    }
                }

            return result.ToArray();
        }

        /// <summary>
        /// Only the receipt barcode is tagged, under the key "ReceipNumber".
        /// </summary>
        MessageInfo ParseMessageStirng(string message, Receipt receipt)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add("ReceipNumber", receipt.ReceiptBarcode);
            return this.ParseMessageString(message, tags, receipt);
        }
        #endregion

        #region Обязательные события
        protected override CashDeskEvents[] BottomLineEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.Receipt_bonus_changed }; }
        }

        /// <summary>
        /// The payment window also reacts to entering payment mode, after the clear above has reset
        /// its record.
        /// </summary>
        protected override CashDeskEvents[] PaymentWindowEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.Receipt_bonus_changed, CashDeskEvents.Receipt_enter_payment_mode }; }
        }
        #endregion

        #region ICashDeskMessageClient Members
        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader
        {
            get
            {
                return base.ParametersLoader;
            }
            set
            {
                base.ParametersLoader = value;
            }
        }
        #endregion
    }
}
