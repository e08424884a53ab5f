namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Values are implicit, so each member's number is its position. Inserting or reordering shifts
    /// every later member; add new ones at the end.
    /// </summary>
    public enum CashDeskEventInfo 
    {
        InputDeviceInfo,

        CashierKey,
        Cashier,

        TextInfo,

        Receipt,
        ArtCodeInput,
        Article,
        FromSlot,
        ToSlot,
        ReceiptItem,

        Summa,
        PaymentData,
        PaymentType,
        PaymentQuestionAction,
        QuantityFrom,
        QuantityTo,
        
        IsCashIn,

        ReportType,

        OfflineReceiptItem,

        RefundReason,

        Client,

        TaxesInPrinter,
        TaxesForPrinter,
        DateTimeInPrinter,
        DateTimeForPrinter,

        DiscValues,

        ReceiptTo,

        BankTerminal,

        AvansNumber,

        Hall,
        Place,
        FromPlace,
        ToPlace,

        ExtReportName,

        CancelReason,
        Consumer,

        DCard,
        Account,

        CardCodeInput,
        AccountFrom,
        AccountTo,

        ClientForm,

        BasicAccount,
        BonusAccount,
        PawningAccount,

        ArtInfo,

        DocumentForPrint,

        MessageType,
       
        FormType,
        
        ExtFormData
    }
}
