/*
 * Serializable wrapper around one CashDeskPaymentType value, left at that type's default until
 * set.
 */
using System;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public class PaymentTypeInfo
    {
        private CashDeskPaymentType paymentType;
        public CashDeskPaymentType PaymentType
        {
            get { return paymentType; }
            set { paymentType = value; }
        }
    }
}
