/*
 * Shows a configured message when the receipt's active discount carries one of the configured
 * bonus ids. Each message is shown once per receipt and subsystem. The receipts field records
 * which params each subsystem has already shown for a receipt number. Entering payment mode clears
 * the payment window record. Receipt_add_subtotal_and_create_copy clears both print records.
 * BonusOffer_changed is handled whatever the subsystem's event list says: it drops the receipt's
 * whole record, so its messages can appear again. A record is created the first time a receipt
 * passes the checks.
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
    public class BonusIdMessageCenterClient : MessageCenterClient<BonusIdMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region Соедржит описание параметра
         /// <summary>
         /// Holds a list of bonus ids parsed from a comma-separated condition. It matches when the
         /// discount's bonus id is in that list.
         /// </summary>
         public class MessageParam : MessageParamBase
        {
             #region Конструкторы

             public MessageParam() : base() { }

             public const string bonusSeparator = ",";

             List<int> bonuses = new List<int>();
             #endregion

             #region MessageParamBase Members

             /// <summary>
             /// Entries that are not numbers, including empty ones, are skipped, so "10,,x,12"
             /// gives [10, 12]. Each call appends to the list and does not replace it.
             /// </summary>
             public override void Parse(string condition)
            {
                 string[] bonusCodes = condition.Split(bonusSeparator.ToCharArray());
                 int bonusId;
                 foreach (string str in bonusCodes)
                     if (int.TryParse(str, out bonusId))
                         this.bonuses.Add(bonusId);
             }

             public bool CheckBonus(int bonusId)
             {
                 return this.bonuses.Contains(bonusId);
             }
            #endregion
         }
        #endregion

        #region Обязательная информация

        public string ClientName
        {
            get { return CultureStrings.MCCBonusIdName; }
        }

        public override Guid ClientId
        {
            get { return new Guid("{C40B490F-DD21-499c-8F72-47C888086C28}"); }
        }

        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("BottomLine", CultureStrings.MCCBonusIdBottomComment);
                result.Add("PaymentWindow", CultureStrings.MCCBonusIdBottomComment);
                result.Add("ReceiptPrint", CultureStrings.MCCBonusIdBottomComment);
                result.Add("ReceiptSecondaryPrint", CultureStrings.MCCBonusIdSecondaryPrintBottomComment);
                return result;
            }
        }
        #endregion

        #region Проверка событий

        /// <summary>
        /// Maps receipt system number to subsystem to the params already sent. This is the memory
        /// that stops repeats until a reset event clears it.
        /// </summary>
        Dictionary<int, Dictionary<ICashDeskMessage, List<MessageParam>>> receipts = new Dictionary<int, Dictionary<ICashDeskMessage, List<MessageParam>>>();

        /// <summary>
        /// The method is synchronized because it reads and changes the shared receipts map. When
        /// the flag is true, the receipt must be in payment mode; BonusOffer_changed skips that
        /// check.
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
                        // Removing the whole entry resets every subsystem for this receipt, so
                        // bonus messages can be sent again.
                        if (eventCode == CashDeskEvents.BonusOffer_changed)
                            this.receipts.Remove(receipt.SystemNumber);
                        else if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode)
                        {
                            // Payment mode starts the payment window list again, so its messages
                            // show once more in the new window.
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
                            // A message is sent only when the bonus is active, there is a discount
                            // whose BonusId the param lists, and this subsystem has not recorded
                            // the param yet. Recording it stops the next event from repeating the
                            // message.
                            foreach (MessageParam bonus in subsystemMessages)
                                if (receipt.ReceiptBonusActive && receipt.ReceiptDiscount != null
                                    && bonus.CheckBonus(receipt.ReceiptDiscount.BonusId) && !this.receipts[receipt.SystemNumber][msgSubsystem].Contains(bonus))
                                {
                                    this.receipts[receipt.SystemNumber][msgSubsystem].Add(bonus);
                                    result.Add(this.ParseMessageStirng(bonus.Text, receipt));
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
        /// The payment window also reacts to entering payment mode, which together with the reset
        /// above shows the messages again.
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
