namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Kind of a sales record row: the receipt header, a position or a payment. Head, Product and
    /// Payment are the names the processing cash desk uses for the same rows. The values are the
    /// stored SALESTAG codes of SyncConst.Sales (SalesTagIdProlog, SalesTagIdGood, SalesTagIdPayment).
    /// </summary>
    public enum ReceiptTag
    {
        Header = 2,
        Positions = 0,
        Payments = 1,
        Head = Header,
        Product = Positions,
        Payment = Payments
    }
}
