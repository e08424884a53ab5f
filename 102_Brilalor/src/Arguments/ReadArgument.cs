namespace Brilalor.Arguments
{
    /// <summary>
    ///     Аргумент чтения данных принтера
    /// </summary>
    internal class ReadArgument
    {
        /// <summary>
        ///     Байт ошибки
        /// </summary>
        public byte Error { get; set; }
        /// <summary>
        ///     Прочитаные данные
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// A null Data and a zero-length Data both count as empty, so callers need not check for
        /// null first.
        /// </summary>
        public bool IsEmptyData()
        {
            if (Data == null) return true;
            return Data.Length == 0;
        }
    }
}
