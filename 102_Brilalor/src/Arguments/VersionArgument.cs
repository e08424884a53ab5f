namespace Brilalor.Arguments
{
    /// <summary>
    ///     Версия регистратора
    /// </summary>
    public class VersionArgument
    {
        /// <summary>
        ///     Версия
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        ///     Контрольная сумма
        /// </summary>
        public string CheckSum { get; set; }
    }
}
