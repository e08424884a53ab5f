namespace Brilalor.Enums
{
    /// <summary>
    ///     Налоги
    /// </summary>
    public enum Taxes
    {
        /// <summary>
        ///     НДС
        /// </summary>
        Tax1 = 0x00,
        /// <summary>
        ///     Прибыльный налог
        /// </summary>
        Tax2 = 0x01,
        /// <summary>
        ///     Доходный налог
        /// </summary>
        Tax3 = 0x02,
        /// <summary>
        ///     Дополнительный налог
        /// </summary>
        Tax4 = 0x03,
        /// <summary>
        ///     Нарахування за збереження раосторублення коштів для пенсійних і накопичувальних внесків до довгострокових програм страхування
        /// </summary>
        Tax5 = 0x04
    }
}
