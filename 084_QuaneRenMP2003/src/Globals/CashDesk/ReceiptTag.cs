namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Kind of a sales record row: the receipt header, a position or a payment. Head, Product and
    /// Payment are the names the processing cash desk uses for the same rows.
    /// </summary>
    public enum ReceiptTag
    {
        Header = 1,
        Positions = 2,
        Payments = 3,
        Head = Header,
        Product = Positions,
        Payment = Payments
    }
}
