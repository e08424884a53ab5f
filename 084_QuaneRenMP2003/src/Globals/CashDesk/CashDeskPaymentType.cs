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
    }
}
