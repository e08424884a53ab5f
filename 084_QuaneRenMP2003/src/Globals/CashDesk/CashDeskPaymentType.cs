namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Payment kinds. None is 5 and sits out of order, so Cash, not None, is the default value 0. A
    /// zeroed field or new CashDeskPaymentType() therefore reads as Cash.
    /// </summary>
    public enum CashDeskPaymentType
    {
        None = 5,
        Cash = 0,
        Card = 1,
        Bonus = 2,
        Credit = 3,
        NoFiscal = 4,
        Processing = 6,
        Ext1 = 7,
        Ext2 = 8,
        Ext3 = 9,
        // this release's name of the card payment (PaymentData's bank terminal transaction)
        PaymentCard = Card,
        AdvancePaymentCard = 11,
        PaymentCardEx = 12,
        AdvancePaymentCardEx = 13,
        ClientBankCard = 14,
        ClientBankCardEx = 15,
        ObtainingCurrency = 16,
        NonCashPayment = Card,
        CashPayment = Cash,
        BonusPayment = Bonus,
        OtherPayment1 = Ext1,
        OtherPayment2 = Ext2,
        OtherPayment3 = Ext3,
        ChequePayment = 23,
        BartPayment = 24,
        CreditPayment = Credit,
        Undefined = 26,
        BankCard = 27,
        HoumiCard = 28,
        HoumiCredit = 29,
        RusStandardOnline = 30,
        Card1 = 31,
        Card2 = 32,
        CashCard1 = 33,
        Cheque = 34,
        Prepaid1 = 35,
        Prepaid2 = 36,
        cdptCredit = 37,
        cdptEPayment = 38,
        cdptPayCard = 39,
        cdptCoupon = 40,
        Unknown = 41,
        // Names the callers use for the members above (same numbers).
        cdptCash = Cash,
        CreditCard = Card,
        Money = Cash
    }
}
