namespace CalsaTec.Enums
{
    // Байты опций команд SA-97: опции одной команды складываются в один байт, поэтому у каждой
    // группы свои разряды.

    public static class FsOptions
    {
        public enum BeginFiscalReceiptOptions : byte { Registration = 0 }
    }

    public static class FoOptions
    {
        public enum FiscalReceiptOptions : byte { Registration = 0x00, Void = 0x80 }
        public enum TaxOptions : byte { Tax1 = 0x10, Tax2 = 0x20, Tax3 = 0x30, Tax4 = 0x40 }
        public enum ExtraCounterOptions : byte { NullExtraCounter = 0 }
    }

    public static class FfOptions
    {
        public enum TypePaymentOptions : byte { PayCash = 0, PayCredit1, PayCredit2, PayCredit3, PayCredit4, PayCredit5 }
        public enum ExtraCounterOptions : byte { NullExtraCounter = 0 }
    }

    public static class DiOptions
    {
        public enum DiscountOptions : byte { Discount = 0x01 }
        public enum ReceiptPositionOptions : byte { FromReceipt = 0x00, FromLastItem = 0x10 }
    }

    public static class NfOptions
    {
        public enum CashDrawerOptions : byte { NotOpenCashDrawer = 0, OpenCashDrawer = 1 }
    }

    public static class NoOptions
    {
        public enum DigitsOptions : byte { Digits0 = 0x00, Digits2 = 0x02, Digits3 = 0x03 }
        public enum InOutOptions : byte { PutIn1 = 0x10, TakeOut1 = 0x20, TakeOut2 = 0x30 }
    }

    public static class GtOptions
    {
        public enum GtParametrs : byte
        {
            SalesSum = 1, RefundSum, RefundSumCredit, CashSum, PayCash,
            PayCredit1, PayCredit2, PayCredit3, PayCredit4, PayCredit5,
            ItemDiscount, ReceiptDiscount
        }
    }

    public static class LuOptions
    {
        public enum LogoOptions : byte { ContinueLogo = 1 }
    }

    public static class CtOptions
    {
        public enum CounterOptions : byte { ExtraCounter1 = 1, ExtraCounter2 = 2 }
    }

    public static class FtOptions
    {
        public enum SumPosition : byte { }
        public enum ReceiptSumPosition : byte { }
        public enum TaxesPosition : byte { }
        public enum DevicePosition : byte { }
    }

    public static class RpOptions
    {
        public enum DevicePosition : byte { }
    }

    public static class TDOptions
    {
        public enum TestOptions : byte { }
    }
}
