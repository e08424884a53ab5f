/*
 * Encodes single message fields as TLV byte arrays, each with a one-byte tag. Numbers become
 * fixed-width, zero-padded decimal text: ECR number 5 becomes "05" and record number 42 becomes
 * "0000000042". PadLeft never trims, so a longer value keeps its full length.
 */
using LorvoLix.TLVDecoding;

namespace LorvoLix.Builders
{
    internal static class TagsBulder
    {
        internal static byte[] MessageIdBuilder(string messageId)
        {
            return TLVTag.CreateTag(new byte[] { 1 }, messageId).ToByteArray();
        }
        internal static byte[] EcrNumberBuilder(int ecrNumber)
        {
            return TLVTag.CreateTag(new byte[] { 2 }, HelperOperations.StringToByte(ecrNumber.ToString("0").PadLeft(2, '0'))).ToByteArray();
        }
        internal static byte[] EcrRecNumberBuilder(int ecrRecNumber)
        {
            return TLVTag.CreateTag(new byte[] { 3 }, HelperOperations.StringToByte(ecrRecNumber.ToString("0").PadLeft(10, '0'))).ToByteArray();
        }
        internal static byte[] TransactionAmountBuilder(int transactionAmount)
        {
            // Amounts are padded to 12 digits, so 1500 becomes "000000001500". The integer is
            // written as is, with no decimal point.
            return TLVTag.CreateTag(new byte[] { 4 }, HelperOperations.StringToByte(transactionAmount.ToString("0").PadLeft(12, '0'))).ToByteArray();
        }
        internal static byte[] CurrencyBuilder(string currency)
        {
            return TLVTag.CreateTag(new byte[] { 27 }, currency).ToByteArray();
        }
        internal static byte[] SrvSubfunction(byte functionValue)
        {
            return TLVTag.CreateTag(new byte[] { 26 }, new[] { functionValue }).ToByteArray();
        }
    }
}
