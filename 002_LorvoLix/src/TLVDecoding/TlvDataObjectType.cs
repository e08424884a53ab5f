namespace LorvoLix.TLVDecoding
{
    /// <summary>
    /// Тип TLV может быть примитивный(Primitive), конструируемый(Construct) или неизестный(Unknown).
    /// Примитивный тип не подлежит декодированию.
    /// </summary>
    public enum TlvDataObjectType
    {
        /// <summary>
        /// Неизвестный тип.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Примитивный тип.
        /// </summary>
        PrimitiveDataObject = 1,
        /// <summary>
        /// Конструируемый тип.
        /// </summary>
        ContructedDataObject = 2,
    }
}
