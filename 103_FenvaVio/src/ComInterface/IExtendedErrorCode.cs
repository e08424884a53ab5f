#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// Расширенные ошибки при работе с СКНО
    /// </summary>
    [ComVisible(true)]
    public interface IExtendedErrorCode
    {
        /// <summary>
        /// Ошибка SD карты
        /// </summary>
        string SdCardError { get; }

        /// <summary>
        /// Код ошибки SD карты
        /// </summary>
        byte SdCardErrorCode { get; }

        /// <summary>
        /// Ошибка флеш памяти
        /// </summary>
        string FmError { get; }

        /// <summary>
        /// Код ошибки флеш памяти
        /// </summary>
        byte FmErrorCode { get; }

        /// <summary>
        /// Ошибка СКНО
        /// </summary>
        string SknoError { get; }

        /// <summary>
        /// Код ошибки СКНО
        /// </summary>
        byte SknoErrorCode { get; }
    }
}
