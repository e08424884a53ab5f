#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    /// <summary>
    /// Класс для передачи параметров платежа в мультивалюте
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PaymentMultiCurrency : ComInterface.IPaymentMultiCurrency
    {
        /// <summary>
        /// COM clients reach this object only through IPaymentMultiCurrency, because ClassInterface
        /// None generates no class interface.
        /// </summary>
        public string Coment { get; set; }// comment

        public double Sum { get; set; }// sum

        /// <summary>
        /// Delivery is separate from Sum and carries the amount returned to the customer.
        /// </summary>
        public double Delivery { get; set; }// delivery

        public string CurrencyCode { get; set; }// currency code

        public Enums.PaymentType TypePayment { get; set; }// PayType
    }
}
