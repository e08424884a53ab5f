namespace LorvoLix.TLVDecoding
{
    /// <summary>
    /// Тип описывает TLV класс
    /// </summary>
    public enum TLVClassType
    {
        /// <summary>
        /// Неизвестный тип
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Тип, описывабщий UniversalClass
        /// </summary>
        UniversalClass = 1,
        /// <summary>
        /// Тип, описывабщий ApplicationClass
        /// </summary>
        ApplicationClass = 2,
        /// <summary>
        /// Тип, описывабщий ContextSpecificClass
        /// </summary>
        ContextSpecificClass = 3,
        /// <summary>
        /// Тип, описывабщий PrivateClass
        /// </summary>
        PrivateClass = 4,
    }
}
