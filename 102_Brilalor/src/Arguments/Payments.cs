using Brilalor.Enums;

namespace Brilalor.Arguments
{
    /// <summary>
    ///     Платежи
    /// </summary>
    public class Payments
    {
        /// <summary>
        ///     Комментарий
        /// </summary>
        public string Coment { get; set; }

        /// <summary>
        ///     Сумма
        /// </summary>
        public decimal Sum { get; set; }
        /// <summary>
        ///     Тип платежа
        /// </summary>
        public PaymentType TypePayment { get; set; }
    }
}
