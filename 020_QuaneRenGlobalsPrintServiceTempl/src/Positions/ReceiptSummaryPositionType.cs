namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    /// <summary>
    /// Перечень суммовых позиций
    /// </summary>
    enum ReceiptSummaryPositionType
    {
        /// <summary>
        /// Numeric values 0, 1 and 2 fix the order Sum, Discount, Total.
        /// </summary>
        Sum = 0,  
        Discount = 1,
        Total = 2
    }
}
