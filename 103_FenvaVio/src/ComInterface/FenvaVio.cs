/*
 * Declares the COM-facing contract of a fiscal printer driver and the enumerations that contract
 * and the driver use. IPrivivia01Manager is the main surface: connecting, printing reports,
 * building receipts, reading device counters and a large set of device settings exposed as
 * properties. IStatus and IVersionDevice are small read-only views. The public enums are the
 * argument and result types COM callers see, while Commands, FiscalDeviseParamOptions and
 * PrinterAndDisplayParams are internal and stay inside the assembly. Several enums carry [Flags]
 * and combine bitwise; the rest hold fixed, often non-contiguous codes, so their numeric values
 * matter and their declaration order does not.
 */
namespace FenvaVio.ComInterface
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM. With no InterfaceType attribute, .NET exports
    /// it as a dual interface, so member order defines the vtable that early-bound COM clients bind
    /// to. Inserting or reordering members breaks clients built against the old layout.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IPrivivia01Manager
    {
        /// <summary>
        /// Uses the standard EventHandler signature, so handlers receive the sender and an
        /// EventArgs that carries no data.
        /// </summary>
        event System.EventHandler ShowPaperError;
        /// <summary>
        /// timeOut and printerType are optional, so a caller passing only port and baud rate gets
        /// 50 and CitizenCts310Ii. C# compiles default values into each call site, so changing them
        /// here only affects callers that are rebuilt.
        /// </summary>
        void Connect(string portName, int baudRate, int timeOut = 50, FenvaVio.Helper.PrinterType printerType = FenvaVio.Helper.PrinterType.CitizenCts310Ii);
        void Disconnect();
        /// <summary>
        /// CheckOptions is not a [Flags] enum, so exactly one value is passed. OpenCashDrawer is 0,
        /// which is also what default(CheckOptions) yields.
        /// </summary>
        void ZReportPrint(FenvaVio.Enums.CheckOptions options);
        /// <summary>
        /// Overloaded with the DateTime version below. A COM type library cannot carry overloads,
        /// so export gives the second one a decorated name such as TotalFiscalZReport_2, and COM
        /// callers must use that name.
        /// </summary>
        void TotalFiscalZReport(int fromNo, int toNo);
        void TotalFiscalZReport(System.DateTime fromDate, System.DateTime toDate);
        /// <summary>
        /// Same overload pair as TotalFiscalZReport: one takes a number range, the other a date
        /// range, and COM sees the second under a decorated name.
        /// </summary>
        void DetailFiscalZReport(int fromNo, int toNo);
        void DetailFiscalZReport(System.DateTime fromDate, System.DateTime toDate);
        void XReportPrint(FenvaVio.Enums.CheckOptions options);
        void PrintJurnal();
        /// <summary>
        /// WriteDataOptions has a single member, TaxRates = 1, so 1 is the only named value this
        /// method takes.
        /// </summary>
        void WriteData(FenvaVio.Enums.WriteDataOptions options);
        void Authorization(string password);
        void PrintReceiptCopy(int receiptNumber);
        /// <summary>
        /// Takes the same four strings as ReFiscalization below, so the caller chooses the
        /// operation only by which method it calls.
        /// </summary>
        void Fiscalization(string unp, string model, string skkoRegNumber, string sknoNumber);
        void ReFiscalization(string unp, string model, string skkoRegNumber, string sknoNumber);
        /// <summary>
        /// TestFiscalDeviceOptions values are fixed codes rather than positions, so casting an
        /// arbitrary int such as 1 yields a value with no named member.
        /// </summary>
        void TestFiscalDevice(FenvaVio.Enums.TestFiscalDeviceOptions device);
        void RamReset();
        void OperationReset();
        /// <summary>
        /// receiptNumber defaults to 0 when omitted. Registration is 0 in ReceiptType, so
        /// default(ReceiptType) selects it.
        /// </summary>
        void BeginReceipt(FenvaVio.Enums.ReceiptType type, int receiptNumber = 0);
        void BeginNotFiscalReceipt();
        /// <summary>
        /// TaxType is zero-based (Tax1 = 0 up to TaxFree = 5). BarCodeType skips 2: NoBarcode 0,
        /// Barcode 1, Service 3.
        /// </summary>
        void ReceiptItem(string name, double qty, double price, FenvaVio.Enums.TaxType tax, FenvaVio.Enums.BarCodeType barCodeType, string barcode);
        /// <summary>
        /// Has the same parameter list as ReceiptItem, so the values used to register an item can
        /// be passed unchanged.
        /// </summary>
        void CancelReceiptItem(string name, double qty, double price, FenvaVio.Enums.TaxType tax, FenvaVio.Enums.BarCodeType barCodeType, string barcode);
        /// <summary>
        /// The PaymentMultiCurrency overload below is the second AddPayment, so COM exposes it
        /// under a decorated name such as AddPayment_2.
        /// </summary>
        void AddPayment(FenvaVio.Arguments.Payment payment);
        void AddPayment(FenvaVio.Arguments.PaymentMultiCurrency payment);
        void ClearPayment();
        void EndReceipt();
        /// <summary>
        /// Returns a double, unlike the other receipt steps, which return void.
        /// </summary>
        double CancelReceipt();
        void DiscountItem(double sum, string text);
        void DiscountReceipt(double sum, string text);
        /// <summary>
        /// Overloaded with the two-string PrintText further down; on COM export that one gets a
        /// decorated name such as PrintText_2.
        /// </summary>
        void PrintText(string text);
        void ShowTextToDisplay(string line1, string line2);
        /// <summary>
        /// There is one PaidInOut method per currency slot, base plus 1 to 5. The six
        /// Currency*Name, Code, MinBanknote, DecimalPlace and Rate property groups below use the
        /// same six slots.
        /// </summary>
        void PaidInOutCurrencyBase(double sum);
        void PaidInOutCurrency1(double sum);
        void PaidInOutCurrency2(double sum);
        void PaidInOutCurrency3(double sum);
        void PaidInOutCurrency4(double sum);
        void PaidInOutCurrency5(double sum);
        void EndNotFiscalReceipt(FenvaVio.Enums.CheckOptions options);
        void PrintText(string subStr1, string subStr2);
        void PrintTextCenter(string text, char symbolLine);
        /// <summary>
        /// Every counter comes back as a double, whether its name suggests an amount such as
        /// SalesAmount or a count such as CancelQty.
        /// </summary>
        double ReadFiscalDeviceCounters(FenvaVio.Enums.FiscalDeviceCounters counter);
        void ShowDateTimeToDisplay();
        void SendEscPos(string value);
        void SetSettingPrintBarcode(int horizontalSize, int height, int printingPosition, int charPrintPosition);
        void PrintCode128(string barcode);
        void OpenCashDrawer(bool isPrintCheck);
        FenvaVio.Arguments.CheckData ReadDataReceipt();
        void PrintInfoPaymentOperation(string text);
        string ReadReceipt(int receiptNumber);
        /// <summary>
        /// ExtraCounters runs 1 to 20 with no gaps. The same-named members of FiscalDeviceCounters
        /// use other values (ExtraCounter1 = 37, ExtraCounter20 = 109), so casting one enum to the
        /// other by value does not map counters.
        /// </summary>
        void AddAmountCounter(double amount, FenvaVio.Enums.ExtraCounters counter);
        void StateReset();
        void PrintTestReceipt();
        void OpenWorkDay();
        void PasswordForChange(string newPassword, string oldPassword);
        /// <summary>
        /// The interface has no setter for properties with only get, so COM clients cannot assign
        /// them. Members with both accessors can be read and written.
        /// </summary>
        bool IsOpen { get; }
        FenvaVio.Arguments.Status Status { get; }
        string CountryDevice { get; }
        string Crc32 { get; }
        int ReceiptNumber { get; }
        FenvaVio.Helper.PrinterType PrinterType { get; }
        /// <summary>
        /// Settable, while MaxWidthPrintingLineNoFiscal on the next line is read-only. Being byte,
        /// both are limited to 0 to 255.
        /// </summary>
        byte MaxWidthPrintingLine { get; set; }
        byte MaxWidthPrintingLineNoFiscal { get; }
        string SerialNumber { get; }
        string ModelName { get; }
        string SkkoRegNumber { get; }
        string SknoNumber { get; }
        FenvaVio.Arguments.VersionDevice CheckSumAndVersion { get; }
        /// <summary>
        /// Has both accessors, while DateTimeSkno on the next line can only be read.
        /// </summary>
        System.DateTime DateTime { get; set; }
        System.DateTime DateTimeSkno { get; }
        string CashierName { get; set; }
        /// <summary>
        /// OperatingParameter and PeripheryParameter are [Flags] enums, so one property value can
        /// hold several options at once.
        /// </summary>
        FenvaVio.Enums.OperatingParameter OperatingParameter { get; set; }
        FenvaVio.Enums.PeripheryParameter PeripheryParameter { get; set; }
        byte TerminalNumber { get; set; }
        byte EmptyLinesAfterReceipt { get; set; }
        byte CutingPlace { get; set; }
        byte DisplayPublicityTimeout { get; set; }
        byte DrawerImpulse { get; set; }
        FenvaVio.Enums.Rs232Speed Rs232DeviceSpeed { get; set; }
        byte PrinterTextShift { get; set; }
        string DisplayPublicityText { get; set; }
        byte DisplayPublicitySpeed { get; set; }
        string TaraAmountName { get; set; }
        string TaraQuantityName { get; set; }
        FenvaVio.Enums.OthersParameters OthersParameters { get; set; }
        byte CompressionLine { get; set; }
        FenvaVio.Arguments.PrinterAndDisplaySetting PrinterAndDisplayParameters { get; set; }
        byte ControlPaperTimeout { get; set; }
        byte ReceiptRepeatTimeout { get; set; }
        int CountLineControlPaper { get; set; }
        FenvaVio.Enums.TaxOptions TaxOptions { get; set; }
        bool IsOneStation { get; set; }
        double AccumulatedTotal { get; }
        double CurentReceiptSum { get; }
        string CurrencyBaseName { get; set; }
        string Currency1Name { get; set; }
        string Currency2Name { get; set; }
        string Currency3Name { get; set; }
        string Currency4Name { get; set; }
        string Currency5Name { get; set; }
        string CurrencyBaseCode { get; set; }
        string Currency1Code { get; set; }
        string Currency2Code { get; set; }
        string Currency3Code { get; set; }
        string Currency4Code { get; set; }
        string Currency5Code { get; set; }
        double CurrencyBaseMinBanknote { get; set; }
        double Currency1MinBanknote { get; set; }
        double Currency2MinBanknote { get; set; }
        double Currency3MinBanknote { get; set; }
        double Currency4MinBanknote { get; set; }
        double Currency5MinBanknote { get; set; }
        byte CurrencyBaseDecimalPlace { get; set; }
        byte Currency1DecimalPlace { get; set; }
        byte Currency2DecimalPlace { get; set; }
        byte Currency3DecimalPlace { get; set; }
        byte Currency4DecimalPlace { get; set; }
        byte Currency5DecimalPlace { get; set; }
        double CurrencyBaseRate { get; set; }
        double Currency1Rate { get; set; }
        double Currency2Rate { get; set; }
        double Currency3Rate { get; set; }
        double Currency4Rate { get; set; }
        double Currency5Rate { get; set; }
        string PutIn1CounterName { get; set; }
        string PutOut1CounterName { get; set; }
        string PutIn2CounterName { get; set; }
        string PutOut2CounterName { get; set; }
        string PutIn3CounterName { get; set; }
        string PutOut3CounterName { get; set; }
        string PutIn4CounterName { get; set; }
        string PutOut4CounterName { get; set; }
        string Credit1Name { get; set; }
        string Credit2Name { get; set; }
        string Credit3Name { get; set; }
        string Credit4Name { get; set; }
        string Credit5Name { get; set; }
        /// <summary>
        /// There are five tax rate properties, while TaxType has six members, the sixth being
        /// TaxFree.
        /// </summary>
        double TaxRate1 { get; set; }
        double TaxRate2 { get; set; }
        double TaxRate3 { get; set; }
        double TaxRate4 { get; set; }
        double TaxRate5 { get; set; }
        /// <summary>
        /// The six header lines and four footer lines are separate string properties rather than an
        /// array, so each stays a plain scalar COM property.
        /// </summary>
        string HeaderLine1 { get; set; }
        string HeaderLine2 { get; set; }
        string HeaderLine3 { get; set; }
        string HeaderLine4 { get; set; }
        string HeaderLine5 { get; set; }
        string HeaderLine6 { get; set; }
        string FooterLine1 { get; set; }
        string FooterLine2 { get; set; }
        string FooterLine3 { get; set; }
        string FooterLine4 { get; set; }
        /// <summary>
        /// AddCounterName1 to AddCounterName20 are twenty names, the same count as the
        /// ExtraCounters members.
        /// </summary>
        string AddCounterName1 { get; set; }
        string AddCounterName2 { get; set; }
        string AddCounterName3 { get; set; }
        string AddCounterName4 { get; set; }
        string AddCounterName5 { get; set; }
        string AddCounterName6 { get; set; }
        string AddCounterName7 { get; set; }
        string AddCounterName8 { get; set; }
        string AddCounterName9 { get; set; }
        string AddCounterName10 { get; set; }
        string AddCounterName11 { get; set; }
        string AddCounterName12 { get; set; }
        string AddCounterName13 { get; set; }
        string AddCounterName14 { get; set; }
        string AddCounterName15 { get; set; }
        string AddCounterName16 { get; set; }
        string AddCounterName17 { get; set; }
        string AddCounterName18 { get; set; }
        string AddCounterName19 { get; set; }
        string AddCounterName20 { get; set; }
    }
}

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// A COM-visible read-only status view. StatusFiscal and StatusSkno are [Flags] enums, so one
    /// value can report several conditions at once.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IStatus
    {
        FenvaVio.Enums.StatusFiscal StatusFiscal { get; }
        FenvaVio.Enums.StatusSkno StatusSkno { get; }
        bool IsUseSkno { get; }
    }
}

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// Both members are read-only strings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IVersionDevice
    {
        string Version { get; }
        string CheckSum { get; }
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// No member has the value 2, so casting 2 gives an unnamed value.
    /// </summary>
    public enum BarCodeType {
        NoBarcode = 0,
        Barcode = 1,
        Service = 3,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Not marked [Flags], so NotOpenCashDrawer | NotCutPaper gives 1 + 2 = 3, which has no name
    /// and prints as "3" from ToString.
    /// </summary>
    public enum CheckOptions {
        OpenCashDrawer = 0,
        NotOpenCashDrawer = 1,
        NotCutPaper = 2,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Internal, so COM callers never see it. Values run from 1 to 63 with gaps, and Sf = 26 is
    /// declared before Kf = 25; declaration order does not change the numbers.
    /// </summary>
    internal enum Commands {
        Fs = 1,
        Fo = 2,
        Ff = 3,
        Fc = 4,
        Di = 5,
        Ft = 6,
        Fr = 7,
        In = 8,
        Id = 9,
        Sn = 10,
        Sd = 11,
        Nt = 12,
        Nd = 13,
        No = 14,
        Nf = 15,
        Nr = 16,
        Re = 17,
        Pr = 18,
        Gp = 19,
        Gt = 20,
        Dt = 21,
        Od = 22,
        Td = 23,
        Vr = 24,
        Sf = 26,
        Kf = 25,
        Fk = 29,
        Ic = 30,
        Rm = 31,
        Rs = 33,
        Eс = 34,
        Ss = 39,
        Rg = 40,
        Bi = 41,
        Pa = 42,
        Rn = 43,
        Rj = 45,
        Cr = 48,
        Ct = 50,
        Pj = 53,
        Pz = 55,
        Cc = 56,
        St = 57,
        Cs = 58,
        Wr = 59,
        Sy = 61,
        Ns = 62,
        /// <summary>
        /// Ff2 is its own member with value 63, distinct from Ff = 3.
        /// </summary>
        Ff2 = 63,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// These values equal ASCII control codes: StartCommand 2 is STX, EndCommand 3 is ETX,
    /// FieldSeparator 28 is FS, Ask 6 is ACK, Nak 21 is NAK and Syn 22 is SYN.
    /// </summary>
    public enum Control {
        StartCommand = 2,
        EndCommand = 3,
        FieldSeparator = 28,
        Ask = 6,
        Nak = 21,
        Syn = 22,
        SynPaper = 24,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Each credit is one bit, so any subset fits in five bits. For example, Credit1 | Credit3 is 1
    /// + 4 = 5, and all five together make 31.
    /// </summary>
    [System.Flags]
    public enum CreditPaymentAdditional {
        Empty = 0,
        Credit1 = 1,
        Credit2 = 2,
        Credit3 = 4,
        Credit4 = 8,
        Credit5 = 16,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// The two members are 81 and 65, not 0 and 1, so default(DigitsOptions) is 0 and names
    /// neither.
    /// </summary>
    public enum DigitsOptions {
        Digits3 = 81,
        Digits0 = 65,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Jumps from 2 to 4, so 3 has no name. PrinterSpeed below follows the same 0, 1, 2, 4 pattern
    /// with different rates.
    /// </summary>
    public enum DisplaySpeed {
        S9600 = 0,
        S19200 = 1,
        S57600 = 2,
        S115200 = 4,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Numbered 1 to 20, so default(ExtraCounters) is 0 and names no counter.
    /// </summary>
    public enum ExtraCounters {
        ExtraCounter1 = 1,
        ExtraCounter2 = 2,
        ExtraCounter3 = 3,
        ExtraCounter4 = 4,
        ExtraCounter5 = 5,
        ExtraCounter6 = 6,
        ExtraCounter7 = 7,
        ExtraCounter8 = 8,
        ExtraCounter9 = 9,
        ExtraCounter10 = 10,
        ExtraCounter11 = 11,
        ExtraCounter12 = 12,
        ExtraCounter13 = 13,
        ExtraCounter14 = 14,
        ExtraCounter15 = 15,
        ExtraCounter16 = 16,
        ExtraCounter17 = 17,
        ExtraCounter18 = 18,
        ExtraCounter19 = 19,
        ExtraCounter20 = 20,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Codes are not contiguous: after TaxSum4 = 13 the next is CashSales = 19, and gaps recur at
    /// 25, 28, 49 to 53 and elsewhere. Looping over a numeric range therefore hits unnamed values,
    /// while Enum.GetValues returns only the named ones.
    /// </summary>
    public enum FiscalDeviceCounters {
        ZNumber = 1,
        FiscalReceipts = 2,
        NotFiscalReceipts = 3,
        TotalReceipts = 4,
        SalesAmount = 5,
        TaxableSum1 = 6,
        TaxSum1 = 7,
        TaxableSum2 = 8,
        TaxSum2 = 9,
        TaxableSum3 = 10,
        TaxSum3 = 11,
        TaxableSum4 = 12,
        TaxSum4 = 13,
        CashSales = 19,
        Crd1 = 20,
        Crd2 = 21,
        Crd3 = 22,
        PutInAmount = 23,
        PutInQty = 24,
        PutOutAmount = 26,
        PutOutQty = 27,
        CashInDrawer = 29,
        ReceiptDiscount = 30,
        ItemDiscount = 31,
        ReceiptPremium = 32,
        ItemPremium = 33,
        CancelItemAmount = 34,
        CancelItemQty = 35,
        OpenDrawer = 36,
        ExtraCounter1 = 37,
        ExtraCounter2 = 38,
        CancelAmount = 39,
        CancelQty = 40,
        SalesAmountCurrency1 = 41,
        PutOutAmountCurrency1 = 42,
        PutInAmountCurrency1 = 43,
        CashInDrawerCurrency1 = 44,
        TaraAmount = 45,
        TaraQty = 46,
        ExtraCounter3 = 47,
        ExtraCounter4 = 48,
        Crd4 = 54,
        Crd5 = 55,
        DiscountQty = 58,
        PremiumQty = 59,
        LastChange = 62,
        RefundSum = 63,
        RefundQty = 64,
        TaxableSum5 = 67,
        TaxSum5 = 68,
        TaxableSumFree = 69,
        TaxSumFree = 70,
        ExtraCounter5 = 71,
        ExtraCounter6 = 72,
        ExtraCounter7 = 73,
        TaxableRefundSum1 = 85,
        TaxableRefundSum2 = 86,
        TaxableRefundSum3 = 87,
        TaxableRefundSum4 = 88,
        TaxableRefundSum5 = 89,
        TaxableRefundSumFree = 90,
        TaxRefundSum1 = 91,
        TaxRefundSum2 = 92,
        TaxRefundSum3 = 93,
        TaxRefundSum4 = 94,
        TaxRefundSum5 = 95,
        TaxRefundSumFree = 96,
        ExtraCounter8 = 97,
        ExtraCounter9 = 98,
        ExtraCounter10 = 99,
        ExtraCounter11 = 100,
        ExtraCounter12 = 101,
        ExtraCounter13 = 102,
        ExtraCounter14 = 103,
        ExtraCounter15 = 104,
        ExtraCounter16 = 105,
        ExtraCounter17 = 106,
        ExtraCounter18 = 107,
        ExtraCounter19 = 108,
        ExtraCounter20 = 109,
        CashInDrawerCurrency2 = 110,
        CashInDrawerCurrency3 = 111,
        CashInDrawerCurrency4 = 112,
        CashInDrawerCurrency5 = 113,
        PutInAmountCurrency2 = 114,
        PutInAmountCurrency3 = 115,
        PutInAmountCurrency4 = 116,
        PutInAmountCurrency5 = 117,
        PutOutAmountCurrency2 = 118,
        PutOutAmountCurrency3 = 119,
        PutOutAmountCurrency4 = 120,
        PutOutAmountCurrency5 = 121,
        SalesAmountCurrency2 = 122,
        SalesAmountCurrency3 = 123,
        SalesAmountCurrency4 = 124,
        SalesAmountCurrency5 = 125,
        RefundCashSum = 126,
        RefundCashSumCurrency1 = 127,
        RefundCashSumCurrency2 = 128,
        RefundCashSumCurrency3 = 129,
        RefundCashSumCurrency4 = 130,
        RefundCashSumCurrency5 = 131,
        RefundCredit1Sum = 132,
        RefundCredit2Sum = 133,
        RefundCredit3Sum = 134,
        RefundCredit4Sum = 135,
        RefundCredit5Sum = 136,
        /// <summary>
        /// The Nullabel block, 137 to 148, repeats the eleven-member Refund layout of 126 to 136
        /// (cash, cash per currency 1 to 5, credit 1 to 5), preceded by one extra total,
        /// NullabelSum.
        /// </summary>
        NullabelSum = 137,
        NullabelCashSum = 138,
        NullabelCashSumCurrency1 = 139,
        NullabelCashSumCurrency2 = 140,
        NullabelCashSumCurrency3 = 141,
        NullabelCashSumCurrency4 = 142,
        NullabelCashSumCurrency5 = 143,
        NullabelCredit1Sum = 144,
        NullabelCredit2Sum = 145,
        NullabelCredit3Sum = 146,
        NullabelCredit4Sum = 147,
        NullabelCredit5Sum = 148,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Internal. The tax rate codes go 1, 3, 5, 7 and then jump to 59 for TaxRate5. Counter1 to
    /// Counter20 are likewise spread over 30, 31, 38, 39, 60 to 62 and 71 to 83.
    /// </summary>
    internal enum FiscalDeviseParamOptions {
        TaxRate1 = 1,
        TaxRate2 = 3,
        TaxRate3 = 5,
        TaxRate4 = 7,
        TaxRate5 = 59,
        Date = 9,
        Time = 10,
        IdentificationParameter = 11,
        OperatingParameter = 12,
        TerminalNumber = 13,
        HeaderLine1 = 14,
        HeaderLine2 = 15,
        HeaderLine3 = 16,
        HeaderLine4 = 17,
        HeaderLine5 = 18,
        HeaderLine6 = 19,
        PublicityMessage1 = 20,
        PublicityMessage2 = 21,
        PublicityMessage3 = 22,
        PublicityMessage4 = 23,
        EmptyLinesAfterReceipt = 24,
        CutingPlace = 25,
        MaxWidthPrintingLine = 26,
        Periphery = 27,
        DisplayPublicityTimeout = 28,
        DrawerImpulse = 29,
        Counter1 = 30,
        Counter2 = 31,
        Rs232Speed = 32,
        PrinterTextShift = 33,
        DisplayPublicityText = 34,
        DisplayPublicitySpeed = 35,
        TaraAmountName = 36,
        TaraQuantityName = 37,
        Counter3 = 38,
        Counter4 = 39,
        CurrencyBaseDecimalPlace = 40,
        PasswordForChange = 41,
        CurrencyBaseName = 42,
        CounterCredit1 = 43,
        CounterCredit2 = 44,
        CounterCredit3 = 45,
        PutIn2CounterName = 46,
        PutOut2CounterName = 47,
        Currency1Rate = 48,
        PrinterAndOthersParameters = 49,
        CurrencyBaseMinBanknote = 50,
        ReceiptPrintingParameters = 51,
        CounterCredit4 = 52,
        CounterCredit5 = 53,
        PrinterAndDisplayParameters = 54,
        Currency1Name = 55,
        PutOut3CounterName = 57,
        Counter5 = 60,
        Counter6 = 61,
        Counter7 = 62,
        PaperTimeout = 63,
        PutIn3CounterName = 64,
        PutIn4CounterName = 65,
        PutOut4CounterName = 67,
        /// <summary>
        /// PutIn5CounterName is declared after PutOut4CounterName (67), but its value 66 lies
        /// between PutIn4 (65) and PutOut4. Only the values matter, not the declaration order.
        /// </summary>
        PutIn5CounterName = 66,
        PutOut5CounterName = 68,
        TaxOptions = 69,
        ReceiptRepeatTimeout = 70,
        Counter8 = 71,
        Counter9 = 72,
        Counter10 = 73,
        Counter11 = 74,
        Counter12 = 75,
        Counter13 = 76,
        Counter14 = 77,
        Counter15 = 78,
        Counter16 = 79,
        Counter17 = 80,
        Counter18 = 81,
        Counter19 = 82,
        Counter20 = 83,
        CountLineControlPaper = 84,
        SknoDateTime = 85,
        Currency1MinBanknote = 88,
        Currency1DecimalPlace = 89,
        /// <summary>
        /// Currency2 to Currency5 each take four consecutive codes in the order Name, Rate,
        /// MinBanknote, DecimalPlace (Currency2 is 90 to 93, Currency5 is 102 to 105). Currency1's
        /// four codes are scattered at 48, 55, 88 and 89.
        /// </summary>
        Currency2Name = 90,
        Currency2Rate = 91,
        Currency2MinBanknote = 92,
        Currency2DecimalPlace = 93,
        Currency3Name = 94,
        Currency3Rate = 95,
        Currency3MinBanknote = 96,
        Currency3DecimalPlace = 97,
        Currency4Name = 98,
        Currency4Rate = 99,
        Currency4MinBanknote = 100,
        Currency4DecimalPlace = 101,
        Currency5Name = 102,
        Currency5Rate = 103,
        Currency5MinBanknote = 104,
        Currency5DecimalPlace = 105,
        /// <summary>
        /// The six currency code entries are consecutive, from CurrencyBaseCode at 106 through
        /// Currency5Code at 111.
        /// </summary>
        CurrencyBaseCode = 106,
        Currency1Code = 107,
        Currency2Code = 108,
        Currency3Code = 109,
        Currency4Code = 110,
        Currency5Code = 111,
        CreditPaymentAdditional = 112,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Bits combine, so ProductName | Subtotal is 2 + 4 = 6. Empty = 0 means no option is set, and
    /// HasFlag(Empty) returns true for any value.
    /// </summary>
    [System.Flags]
    public enum OperatingParameter {
        Empty = 0,
        EmptyLinesHeader = 1,
        ProductName = 2,
        Subtotal = 4,
        AmountTax = 8,
        SubtotalBeforeDiscounts = 16,
        PrintProductBarcode = 32,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Only bits 16 and 32 are named. A value with an unnamed bit set, such as 17, prints as a
    /// number from ToString.
    /// </summary>
    [System.Flags]
    public enum OthersParameters {
        Empty = 0,
        FiscalLogoPicture = 16,
        ElectronicJournalIncluded = 32,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// PayCredit4 is 5 and PayCredit5 is 6, while 4 has no member, so credit slot n does not always
    /// have value n.
    /// </summary>
    public enum PaymentType {
        PayCash = 0,
        PayCredit1 = 1,
        PayCredit2 = 2,
        PayCredit3 = 3,
        PayCredit4 = 5,
        PayCredit5 = 6,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Bits 16 and 32 have no name here: CutCheck is 64 and ManagementCutCheck is 128. All named
    /// bits together make 1 + 2 + 4 + 8 + 64 + 128 = 207, which fits in one byte.
    /// </summary>
    [System.Flags]
    public enum PeripheryParameter {
        Empty = 0,
        DisplayMessage = 1,
        HorizontalCompression = 2,
        VerticalCompression = 4,
        PrintNotFiscalText = 8,
        CutCheck = 64,
        ManagementCutCheck = 128,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Internal. Printer speed uses bits 1 and 2, display speed uses bits 4 and 8, and PrinterPort
    /// is bit 16.
    /// </summary>
    [System.Flags]
    internal enum PrinterAndDisplayParams {
        Empty = 0,
        SpeedPrinter1 = 1,
        SpeedPrinter2 = 2,
        SpeedDisplay1 = 4,
        SpeedDisplay2 = 8,
        PrinterPort = 16,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// ComPort is an alias of Rs232, so both are 0 and cannot be told apart at run time. ToString
    /// on 0 returns one of the two names.
    /// </summary>
    public enum PrinterPort {
        Rs232 = 0,
        ComPort = Rs232,
        Usb = 1,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// S38400 is 2 and S57600 is 4, leaving 3 unnamed.
    /// </summary>
    public enum PrinterSpeed {
        S9600 = 0,
        S19200 = 1,
        S38400 = 2,
        S57600 = 4,
    }
}

namespace FenvaVio.Enums {
    public enum ReceiptType {
        Registration = 0,
        Refund = 1,
        Nulabel = 2,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Contiguous from 0 to 5, unlike DisplaySpeed and PrinterSpeed, so the codes are not
    /// interchangeable. S19200 is 2 here but 1 in both of those enums.
    /// </summary>
    public enum Rs232Speed {
        S4800 = 0,
        S9600 = 1,
        S19200 = 2,
        S28800 = 3,
        S57600 = 4,
        S115200 = 5,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Values run consecutively from 48 to 51 rather than from 0.
    /// </summary>
    public enum SerialNumberType {
        Filcal = 48,
        Model = 49,
        SkkoRegNumber = 50,
        SknoNumber = 51,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// NulabelSign is 256, the ninth bit, so a StatusFiscal value does not fit in a byte.
    /// </summary>
    [System.Flags]
    public enum StatusFiscal {
        Empty = 0,
        FiscalReceiptBegin = 1,
        NotFiscalReceiptBegin = 2,
        ThereWasFiscalReceipt = 4,
        RefundSign = 8,
        RegistrationSign = 16,
        TraningSign = 32,
        ThereWasTaxChanges = 64,
        FiscalMemoryFull = 128,
        NulabelSign = 256,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Twelve flag bits, from 1 to 2048. Empty = 0 means none of the conditions is set.
    /// </summary>
    [System.Flags]
    public enum StatusSkno {
        Empty = 0,
        IsBusy = 1,
        IsDataProtection = 2,
        IsServerConnect = 4,
        BlockEndCertificate = 8,
        BlockIsNotSendZReport = 16,
        BlockIsMemoryOverflow = 32,
        IsIdentification = 64,
        IsOpenWorkDay = 128,
        IsNotCompletedProcedureDocument = 256,
        IsDocumentNotSend = 512,
        IsExceedMaxSizeDocument = 1024,
        IsSknoProperly = 2048,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Three bits, so TaxSumPrintInItem | TaxIdNotPrinted is 2 + 4 = 6.
    /// </summary>
    [System.Flags]
    public enum TaxOptions {
        Empty = 0,
        TaxesСalculated = 1,
        TaxSumPrintInItem = 2,
        TaxIdNotPrinted = 4,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Zero-based slot index: Tax1 is 0, so TaxN has the value N - 1, and TaxFree follows at 5.
    /// </summary>
    public enum TaxType {
        Tax1 = 0,
        Tax2 = 1,
        Tax3 = 2,
        Tax4 = 3,
        Tax5 = 4,
        TaxFree = 5,
    }
}

namespace FenvaVio.Enums {
    /// <summary>
    /// Fixed codes declared in no numeric order (90, 80, 68, 83, 89, 70).
    /// default(TestFiscalDeviceOptions) is 0 and names none of them.
    /// </summary>
    public enum TestFiscalDeviceOptions {
        SdCards = 90,
        Printer = 80,
        Display = 68,
        CashDrawer = 83,
        CpuCrc32 = 89,
        FiscalRam = 70,
    }
}

namespace FenvaVio.Enums {
    public enum WriteDataOptions {
        TaxRates = 1,
    }
}

namespace FenvaVio.Helper
{
    /// <summary>
    /// Numbered from 1, so default(PrinterType) is 0 and is not a named printer. Connect's
    /// printerType parameter defaults to CitizenCts310Ii instead.
    /// </summary>
    public enum PrinterType
    {
        CitizenCts310Ii = 1,
        EpsonTm260 = 2,
        CitizenCbm262Ii = 3,
    }
}
