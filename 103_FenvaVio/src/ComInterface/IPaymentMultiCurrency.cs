#region

using System.Runtime.InteropServices;
using FenvaVio.Enums;

#endregion

namespace FenvaVio.ComInterface
{
    /// <summary>
    /// Параметры платежа в мульти валютном режиме
    /// </summary>
    [ComVisible(true)]
    public interface IPaymentMultiCurrency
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
        /// Сумма возврата
        /// </summary>
        double Delivery { get; set; } // delivery

        /// <summary>
        /// Код валюты
        /// </summary>
        string CurrencyCode { get; set; } // currency code

        /// <summary>
        /// Тип платежа
        /// </summary>
        PaymentType TypePayment { get; set; } // PayType
    }
}
