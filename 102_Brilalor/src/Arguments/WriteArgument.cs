using Brilalor.Enums;

namespace Brilalor.Arguments
{
    /// <summary>
    ///     Записываемые данные
    /// </summary>
    internal class WriteArgument
    {
        /// <summary>
        ///     Команда записи
        /// </summary>
        public Commands Command { get; set; }
        /// <summary>
        ///     Данные записи
        /// </summary>
        public byte[] Data { get; set; }
    }
}
