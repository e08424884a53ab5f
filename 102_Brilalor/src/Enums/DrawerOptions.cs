namespace Brilalor.Enums
{
    /// <summary>
    ///     Аварийное закрытие документа
    /// </summary>
    public enum DrawerOptions
    {
        /// <summary>
        ///     Открыть денежный ящик
        /// </summary>
        OpenCashDrawer = 0x00,
        /// <summary>
        ///     Не открывать денежный ящик
        /// </summary>
        NotOpenCashDrawer = 0x01,
        /// <summary>
        /// Не отрезать чек
        /// </summary>
        NotCutPaper = 0x02
    }
}
