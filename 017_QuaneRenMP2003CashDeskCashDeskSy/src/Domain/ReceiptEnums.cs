using System;
using System.Collections.Generic;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
    /// <summary>
    /// Операция с чеком
    /// </summary>
    public enum PaymentAction
    {
        /// <summary>
        /// Платеж
        /// </summary>
        Payment,

        /// <summary>
        /// Возврат
        /// </summary>
        Refund,

        /// <summary>
        /// Анулирование
        /// </summary>
        Cancel,

        /// <summary>
        /// Выплата (возврат денег)
        /// </summary>
        PaymentOut = Refund
    }

    /// <summary>
    /// Тип сообщения в окне "Выбор действия'
    /// </summary>
    public enum PaymentQuestionAction
    {
        /// <summary>
        /// Повторить
        /// </summary>
        Repeat,

        /// <summary>
        /// Отменить
        /// </summary>
        Cancel,

        /// <summary>
        /// Продолжить
        /// </summary>
        Ok
    }

    /// <summary>
    /// Интерфейс для печати чека
    /// </summary>
    public interface IReceiptPrint
    {
        void ShowError(string msg);
        /// <summary>
        /// Returns Repeat, Cancel or Ok, the choices of the payment question window.
        /// </summary>
        PaymentQuestionAction ShowPaymentQuestion(string msg);
        void ShowPaymentError(string msg);

        int SystemNumber { get; }
        string Comment { get; }
        PaymentData[] Payments { get; }
        Money ChangeSum { get; }
        void ReceiptPrinted();
        /// <summary>
        /// Stores the number, time, report number and fiscal identifier that the printer reports
        /// for the printed receipt.
        /// </summary>
        void SetExtPrintData(string receiptNumber, DateTime printerTime, string zReportNumber, string fiscalUid);
        /// <summary>
        /// ReceiptPrinted and ReceiptNotPrinted report the outcome of printing back to the receipt.
        /// </summary>
        void ReceiptNotPrinted();
        Receipt.ReceiptType Type { get; }
        string RefundReasonReceipt { get; }

        string[] BottomReceiptCommentForPrimary { get; }
        string[] BottomReceiptCommentForSecondary { get; }

        /// <summary>
        /// Items are exposed in full and also split between the primary and secondary printers.
        /// </summary>
        Receipt.ReceiptItem[] ReceiptItems { get; }
        Receipt.ReceiptItem[] ReceiptItemsForPrimary { get; }
        Receipt.ReceiptItem[] ReceiptItemsForSecondary { get; }

        Receipt.OfflineReceiptItem[] RefundReceiptItemsForPrimary { get; }
        Receipt.OfflineReceiptItem[] RefundReceiptItemsForSecondary { get; }

        PrinterPayment PrinterPaymentForPrimary { get; }
        PrinterPayment PrinterPaymentForSecondary { get; }

        /// <summary>
        /// Собственно сумма чека выведенная на Primary
        /// </summary>
        Money ReceiptSumForPrimary { get; }

        /// <summary>
        /// Собственно количество позиций чека выведенных на Primary
        /// </summary>
        Quantity ReceiptCountArtForPrimary { get; }

        /// <summary>
        /// Собственно сумма чека выведенная на Secondary
        /// </summary>
        Money ReceiptSumForSecondary { get; }

        Money ReceiptDiscountSumForPrimary { get; }
        Money ReceiptDiscountSumForSecondary { get; }

        bool IsPrintPrimary { get; }
        bool IsPrintSecondary { get; }

        /// <summary>
        /// These flags are settable so that each printer's result can be recorded separately.
        /// </summary>
        bool PrimaryReceiptPrinted { get; set; }
        bool SecondaryReceiptPrinted { get; set; }

        bool OnlineArticlesPrinted { get; }
        bool TicketsPrinted { get; }

        bool SecondaryPrintMessagePrinted { get; }
        List<MessageInfo> SecondaryPrintMessages { get; }

        string ReceiptBarcode { get; }
        NoFiscalPosition[] NoFiscalPosition { get; }
        bool CashIOPrinted { get; set; }
        Money CashIOSum { get; }
        List<MessageInfo> BankTerminalSlips { get; }
        List<MessageInfo> BankTerminalClientSlips { get; }
        bool IsExitPrinted { get; set; }
    }

    /// <summary>
    /// Each member is a separate bit, so members combine. For example, CashOut | UseCashSum is
    /// 0x000A.
    /// </summary>
    [Flags]
    public enum CashIOMode
    {
        CashIn = 0x0001,
        CashOut = 0x0002,
        Cancel = 0x0004,
        UseCashSum = 0x0008
    }

    public interface IRestaurantReceiptService
    {
        /// <summary>
        /// Сохранить информацию о ресторанном счете на сервере
        /// </summary>
        /// <param name="receipt">Ресторанный счет</param>
        void SaveToServer(RestaurantReceipt receipt);

        /// <summary>
        /// Удалить информацию о ресторанном счете на сервере
        /// </summary>
        /// <param name="receipt">Ресторанный счет</param>
        void DeleteFromServer(RestaurantReceipt receipt);        
    }

    /// <summary>
    /// Holds several receipts in numbered slots, with one of them current.
    /// </summary>
    public interface ISlotManager
    {
        int CurrentSlotNumber { get; set; }
        Receipt CurrentReceipt { get; }
        void NextReceipt();
        void PreviousReceipt();
        bool[] OpenReceiptsInfo { get; }
        int ReceiptCount { get; }
        /// <summary>
        /// The bool result reports whether the postponed receipt was loaded.
        /// </summary>
        bool LoadPostponedReceipt(byte[] receiptData, string postponedBarcode);
    }
}
