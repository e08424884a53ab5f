namespace CalsaTec.Enums
{
    /// <summary>
    /// Номера параметров фискального блока (команды GP/PR), которые драйвер называет по имени;
    /// прочие номера (9-13, 26, 33, 34, 40, 42, 48, 50) Sa97Manager пишет числом.
    /// </summary>
    public enum FiscalBlockParameters : byte
    {
        TaxRate1 = 1,
        TaxRate2 = 2,
        TaxRate3 = 3,
        TaxRate4 = 4,
        TaxOption1 = 5,
        TaxOption2 = 6,
        TaxOption3 = 7,
        TaxOption4 = 8,
        PublicityMessageInReceipt1 = 51,
        PublicityMessageInReceipt2,
        PublicityMessageInReceipt3,
        PublicityMessageInReceipt4,
        PublicityMessageInReceipt5,
        PublicityMessageInReceipt6,
        PublicityMessageInReceipt7,
        PublicityMessageInReceipt8,
        PublicityMessageInReceipt9,
        PublicityMessageInReceipt10,
        Counter1 = 14,
        Counter2 = 15,
        CounterCredit1 = 16,
        CounterCredit2 = 17,
        CounterCredit3 = 18,
        CounterCredit4 = 19,
        CounterCredit5 = 20
    }

    /// <summary>
    /// Параметр 12 фискального блока (ширина строки печати).
    /// </summary>
    public enum OperatingParameter : byte
    {
    }
}
