namespace Brilalor.Arguments
{
    /// <summary>
    ///     Расширенный код ошибки
    /// </summary>
    public class ExtendedErrorCode
    {
        /// <summary>
        ///     SD карта ошибка
        /// </summary>
        public string SdCardError { get; internal set; }

        /// <summary>
        ///     ФМ ошибки
        /// </summary>
        public string FmError { get; internal set; }
    }
}
