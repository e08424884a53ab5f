#region

using System.Runtime.InteropServices;
using FenvaVio.Enums;

#endregion

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// Аргументы платежа
    /// </summary>
    [ComVisible(true)]
    public interface IPayment
    {
        /// <summary>
        /// Комментарий
        /// </summary>
        string Coment { get; set; } // comment

        /// <summary>
        /// Сумма
        /// </summary>
        double Sum { get; set; } // sum

        /// <summary>
        /// Тип платежа
        /// </summary>
        PaymentType TypePayment { get; set; } // PayType
    }
}
