#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    /// <summary>
    /// Класс для передачи параметров
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Payment : ComInterface.IPayment
    {
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Coment { get; set; } // comment

        /// <summary>
        /// Сумма
        /// </summary>
        public double Sum { get; set; } // sum

        /// <summary>
        /// Тип платежа
        /// </summary>
        public Enums.PaymentType TypePayment { get; set; } // PayType
    }
}
