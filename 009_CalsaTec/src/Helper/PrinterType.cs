namespace CalsaTec.Helper
{
    /// <summary>
    /// Печатающий механизм, к которому подключён фискальный блок SA-97.
    /// </summary>
    public enum PrinterType
    {
        CitizenCBM262II,
        CitizenCTS310II,
        EpsonTM260
    }
}
