/*
 * Models the payment part of a receipt. Seven Money fields hold one amount per payment type;
 * SetSum overwrites them and GetSum and TotalSum read them. A separate list collects per-currency
 * entries, both amounts paid and change given back, and those entries are only ever appended. The
 * currency queries sum list entries by type, currency and the IsDeliverySum flag, and the two
 * stores stay apart, so a currency amount never changes TotalSum. Clone copies both parts and
 * builds a new list for the copy.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers
{
    /// <summary>
    /// One entry of the currency list. IsDeliverySum set to true marks change given back, which the
    /// currency queries count apart from amounts paid.
    /// </summary>
    public struct CurrencyPayment
    {
        public int CurrencyId { get; set; }
        public bool IsDeliverySum { get; set; }
        public decimal Sum { get; set; }
        public PaymentType PaymentType { get; set; }
    }
    
    /// <summary>
    /// Класс, представляющий собой платежную часть чека.
    /// </summary>
    [Serializable]
    public class PrinterPayment : System.ICloneable
    {
        /// <summary>
        /// Устанавливает сумму по определенному типу оплаты. 
        /// </summary>
        /// <param name="sum">Сумма</param>
        /// <param name="type">Тип оплаты</param>
        public void SetSum(Money sum, PaymentType type, decimal currencySum = 0, int currencyId = -1)
        {
            // A currency entry is added only when both the id and the amount are positive, so the
            // defaults -1 and 0 record nothing. Entries accumulate: calling SetSum(100, Cash, 5,
            // 2) twice leaves GetSum(Cash) at 100 but GetCurrencySum(Cash, 2) at 10.
            if (currencyId > 0 && currencySum > 0)
            {
                _currencyPayments.Add(new CurrencyPayment
                    {
                        PaymentType = type,
                        Sum = currencySum,
                        CurrencyId = currencyId,
                        IsDeliverySum = false
                    });
            }

            // The Money amount replaces the previous one for that type. A type outside these seven
            // changes no field, though a currency entry may already have been added above.
            switch (type)
            {
                case PaymentType.Card : _cardSum   = sum; break;
                case PaymentType.Cash : _cashSum   = sum; break;
                case PaymentType.Check: _checkSum  = sum; break;
                case PaymentType.Credit:_creditSum = sum; break;
                case PaymentType.Ext1:  _ext1Sum   = sum; break;
                case PaymentType.Ext2:  _ext2Sum   = sum; break;
                case PaymentType.Ext3:  _ext3Sum   = sum; break;
            }
        }

        public bool IsMultyCurrencyPayment
        {
            get
            {
                // True once any currency entry exists, change entries from SetCurrencyChangeSum
                // included.
                return UseCurrencies.Length > 0;
            }
        }

        /// <summary>
        /// Устанавливает сумму сдачи по мульти-валюте. 
        /// </summary>
        /// <param name="changeSum">Сумма</param>
        /// <param name="currencyId">Валюта</param>
        public void SetCurrencyChangeSum(decimal changeSum, int currencyId)
        {
            // Change is always recorded as cash with IsDeliverySum set. A non-positive amount or
            // id is ignored.
            if (currencyId > 0 && changeSum > 0)
            {
                _currencyPayments.Add(new CurrencyPayment
                    {
                        PaymentType = PaymentType.Cash,
                        Sum = changeSum,
                        CurrencyId = currencyId,
                        IsDeliverySum = true
                    });
            }
        }

        /// <summary>
        /// Adds up every cash change entry for the currency. For example, change of 3 and 2 in
        /// currency 4 gives 5, and a currency with no change gives 0.
        /// </summary>
        public decimal GetCurrencyChangeSum(int currencyId)
        {
            decimal result = 0;
            foreach(var payment in _currencyPayments)
            {
                if (payment.IsDeliverySum && payment.PaymentType == PaymentType.Cash && payment.CurrencyId == currencyId)
                    result += payment.Sum;
            }

            return result;
        }

        /// <summary>
        /// Returns the list object itself, so a caller that adds or removes entries changes this
        /// payment's state.
        /// </summary>
        public List<CurrencyPayment> CurrencyPayment
        {
            get { return _currencyPayments; }
        }

        /// <summary>
        /// Collects the id of every entry, change included, and drops repeats through
        /// ListHelper.RemoveDuplicates. With no entries the result is empty, which makes
        /// IsMultyCurrencyPayment false.
        /// </summary>
        public int[] UseCurrencies
        {
            get
            {
                var list = new List<int>();
                foreach (var currencyPayment in _currencyPayments)
                {
                    list.Add(currencyPayment.CurrencyId);
                }
                return ListHelper.RemoveDuplicates(list).ToArray();
            }
        }

        /// <summary>
        /// Возвращает сумму по определенному типу оплаты.
        /// </summary>
        /// <param name="type">Тип оплаты</param>
        /// <returns>Сумма</returns>
        public Money GetSum(PaymentType type)
        {
            switch (type)
            {
                case PaymentType.Card : return _cardSum;
                case PaymentType.Cash : return _cashSum;
                case PaymentType.Check: return _checkSum;
                case PaymentType.Credit:return _creditSum;
                case PaymentType.Ext1:  return _ext1Sum;
                case PaymentType.Ext2:  return _ext2Sum;
                case PaymentType.Ext3:  return _ext3Sum;
                // Types without a field of their own read as zero.
                default: return new Money(0);
            }
        }

        /// <summary>
        /// Sums only amounts paid. Change entries are skipped even for Cash; they are returned by
        /// GetCurrencyChangeSum instead.
        /// </summary>
        public decimal GetCurrencySum(PaymentType type, int currencyId)
        {
            decimal result = 0;
            foreach (var payments in _currencyPayments)
            {
                if (!payments.IsDeliverySum && payments.PaymentType == type && payments.CurrencyId == currencyId)
                    result += payments.Sum;
            }

            return result;
        }

        /// <summary>
        /// Возвращает сумму всех платежей.
        /// </summary>
        public Money TotalSum
        {
            get { return _cashSum + _cardSum + _checkSum + _creditSum + _ext1Sum + _ext2Sum + _ext3Sum; }
        }

        /// <summary>
        /// Totals the amounts paid in one currency across the seven types through GetCurrencySum,
        /// so change is left out. For example, cash 5 and card 7 in currency 2, plus change 1,
        /// gives 12.
        /// </summary>
        public decimal GetTotalCurrencySum(int currencyId)
        {
            return 
                GetCurrencySum(PaymentType.Cash, currencyId) +
                GetCurrencySum(PaymentType.Card, currencyId) +
                GetCurrencySum(PaymentType.Check, currencyId) +
                GetCurrencySum(PaymentType.Credit, currencyId) +
                GetCurrencySum(PaymentType.Ext1, currencyId) +
                GetCurrencySum(PaymentType.Ext2, currencyId) +
                GetCurrencySum(PaymentType.Ext3, currencyId);
        }

        /// <summary>
        /// Возвращает, есть-ли в платеже сума по внешнему эквайрингу.
        /// </summary>
        public bool ContainsExtPayment
        {
            // Looks only at the three external types, comparing each with a fresh zero Money.
            get { return _ext1Sum != new Money(0) || _ext2Sum != new Money(0) || _ext3Sum != new Money(0); }
        }

        /// <summary>
        /// Иплементация метода Clone, для копирования экземпляров класса.
        /// </summary>
        /// <returns>Скопрированный экземпляр.</returns>
        public Object Clone()
        {
            // The seven Money fields are assigned as they are, while the currency list is rebuilt
            // entry by entry, so appending to the clone's list leaves this instance unchanged.
            var _new = new PrinterPayment
            {
                _cashSum = _cashSum,
                _cardSum = _cardSum,
                _checkSum = _checkSum,
                _creditSum = _creditSum,
                _ext1Sum = _ext1Sum,
                _ext2Sum = _ext2Sum,
                _ext3Sum = _ext3Sum,
                _currencyPayments = new List<CurrencyPayment>()
            };

            foreach (var p in _currencyPayments)
            {
                _new._currencyPayments.Add(new CurrencyPayment
                    {
                        PaymentType = p.PaymentType, 
                        Sum = p.Sum, 
                        IsDeliverySum = p.IsDeliverySum,
                        CurrencyId = p.CurrencyId
                    });
            }
            return _new;
        }

        #region Internal data
        
        /// <summary>
        /// Every amount starts at zero, so GetSum on a type that was never set returns zero.
        /// </summary>
        private Money _cashSum = new Money(0);
        private Money _cardSum = new Money(0);
        private Money _checkSum = new Money(0);
        private Money _creditSum = new Money(0);
        private Money _ext1Sum = new Money(0);
        private Money _ext2Sum = new Money(0);
        private Money _ext3Sum = new Money(0);

        /// <summary>
        /// Nothing in this class removes entries from this list.
        /// </summary>
        private List<CurrencyPayment> _currencyPayments = new List<CurrencyPayment>();

        #endregion
        
    }
}
