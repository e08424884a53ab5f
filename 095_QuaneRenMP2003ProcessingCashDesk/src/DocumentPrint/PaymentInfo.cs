/*
 * Records one payment made toward a document: its type and sum, fixed when it is constructed, plus
 * a transaction type, bank operation parameters and a reason that can be set later.
 * DocumentForPrint adds up Summa across its payment list, maps PaymentType to printer payment
 * types, and copies each entry through Clone.
 */
using System;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
    /// <summary>
    /// Информация об оплате.
    /// </summary>
    [Serializable]
    public class PaymentInfo : ICloneable
    {
        /// <summary>
        /// summa and paymentType have no setters, so they keep their constructor values; only Clone
        /// writes them, and only on a new instance.
        /// </summary>
        private Money summa;
        private PaymentType paymentType;
        private TransactionType transactionType;
        private PaymentParameters paymentParameters;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="paymentType">Тип оплаты.</param>
        /// <param name="summa">Сумма</param>
        public PaymentInfo(PaymentType paymentType, Money summa)
        {
            // This constructor leaves transactionType at its type's default value, and
            // paymentParameters and reason stay null until they are set.
            this.paymentType = paymentType;
            this.summa = summa;
        }
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="paymentType">Тип оплаты.</param>
        /// <param name="transactionType">Тип транзакции.</param>
        /// <param name="summa">Сумма.</param>
        public PaymentInfo(PaymentType paymentType, TransactionType transactionType, Money summa)
        {
            this.paymentType = paymentType;
            this.summa = summa;
            this.transactionType = transactionType;
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        private PaymentInfo()
        {
        }

        /// <summary>
        /// Тип оплаты.
        /// </summary>
        public PaymentType PaymentType
        {
            get { return paymentType; }
        }

        /// <summary>
        /// Сумма.
        /// </summary>
        public Money Summa
        {
            get { return summa; }
        }

        /// <summary>
        /// Параметры банковских операций.
        /// </summary>
        public PaymentParameters PaymentParameters
        {
            get { return paymentParameters; }
            set { paymentParameters = value; }
        }

        /// <summary>
        /// Тип транзакции.
        /// </summary>
        public TransactionType TransactionType
        {
            get { return transactionType; }
            set { transactionType = value; }
        }
        private TxtBin reason;
        /// <summary>
        /// Информация о причине внесения/выплаты.
        /// </summary>
        public TxtBin Reason
        {
            get { return reason; }
            set { reason = value; }
        }

        /// <summary>
        /// Возвращает копию объекта.
        /// </summary>
        /// <returns>Копия.</returns>
        public object Clone()
        {
            // The private parameterless constructor lets Clone set every field directly. When the
            // parameters or the reason are null, they stay null in the copy; otherwise each is
            // cloned, so the copy owns its own instances.
            PaymentInfo paymentInfo = new PaymentInfo();
            paymentInfo.summa = summa;
            paymentInfo.paymentType = paymentType;
            paymentInfo.transactionType = transactionType;
            if (paymentParameters != null)
            {
                paymentInfo.paymentParameters = (PaymentParameters)paymentParameters.Clone();
            }
            if (reason != null)
            {
                paymentInfo.reason = (TxtBin)reason.Clone();
            }
            return paymentInfo;
        }
    }
}
