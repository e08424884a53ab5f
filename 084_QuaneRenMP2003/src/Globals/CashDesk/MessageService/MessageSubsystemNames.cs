/*
 * Four string constants naming message subsystems, each value equal to its identifier, usable as
 * compile-time keys.
 */
namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    public class MessageSubsystemNames
    {
        public const string BottomLine = "BottomLine";
        public const string PaymentWindow = "PaymentWindow";
        public const string ReceiptPrint = "ReceiptPrint";
        public const string ReceiptSecondaryPrint = "ReceiptSecondaryPrint";
    }
}
