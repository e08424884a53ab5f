/*
 * Defines the cheque template's internal string constants, where each constant's value is the same
 * text as its own name, so the rest of the assembly can use one compile-checked identifier instead
 * of retyping the literal.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Consts
{
    /// <summary>
    /// Const strings are copied into every call site at compile time, so changing a value needs a
    /// rebuild of the code that uses it. Because the class and its members are internal, only this
    /// assembly can use them.
    /// </summary>
    static class Globals
    {
        internal const string SeparatorLineChar = "SeparatorLineChar";
        internal const string BodyIndent = "BodyIndent";
        internal const string PrintPrice = "PrintPrice";
        internal const string PrintWorth = "PrintWorth";
        internal const string QuantityLength = "QuantityLength";
        internal const string PriceLength = "PriceLength";
        internal const string WorthLength = "WorthLength";
        internal const string PrintHeader = "PrintHeader";
        internal const string HeaderFontSize = "HeaderFontSize";
        internal const string SumFontSize = "SumFontSize";
        internal const string DiscountFontSize = "DiscountFontSize";
        internal const string TotalFontSize = "TotalFontSize";
        internal const string BellsCount = "BellsCount";
        internal const string Contrast = "Contrast";
        internal const string Position = "Position";
        internal const string SummaryReceiptPosition = "SummaryReceiptPosition";
        internal const string SummaryReceiptPositionCount = "SummaryReceiptPositionCount";
        internal const string ExpressionDS = "ExpressionDS";
        internal const string CustomFontSize = "CustomFontSize";
        internal const string PrintSummaryPosition = "PrintSummaryPosition";//способ подсчета и вывода
        internal const string SumIndex = "SumIndex";
        internal const string DiscountSumIndex = "DiscountSumIndex";
        internal const string TotalSumIndex = "TotalSumIndex";
    }
}
