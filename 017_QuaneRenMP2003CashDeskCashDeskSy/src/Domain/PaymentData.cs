/*
 * Describes one payment: the amount, payment type, reason, action, receipt type, and the amounts
 * and change per currency. The constructor treats the payment as multi-currency only when the
 * caller supplies a non-empty currency or change map. Otherwise it builds a one-entry map for
 * Money.CurrencyId from the amount. TransactionTypeForBankTerminal turns the payment type and
 * action into the transaction to send to a bank terminal and throws for any pair it does not list.
 */
using System;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Данные об оплате (наличными, с карты, по просьбе и т.д).
	/// </summary>
	[Serializable]
	public class PaymentData
	{
		readonly Money _summa;
		CashDeskPaymentType _paymentType;
		int _cashierId;
		readonly TxtBinInfo _reason;
		PaymentParameters _cardPaymentParameters;
		/// <summary>
		/// Guid-keyed bag of extra objects; nothing in this class reads it, and the setter can
		/// replace the whole dictionary.
		/// </summary>
		private Dictionary<Guid, object> _receiptEnvironment = new Dictionary<Guid, object>();
		PaymentAction _paymentAction;
        readonly Receipt.ReceiptType _receiptType;
        private readonly bool _isMultyCurrencyPayment;
        /// <summary>
        /// Only the references are readonly: callers can still change the contents through
        /// CurrencySumms and CurrencyChangeSumms.
        /// </summary>
        private readonly Dictionary<int, decimal> _currencySumms = new Dictionary<int, decimal>();
        private readonly Dictionary<int, decimal> _currencyChangeSumms = new Dictionary<int, decimal>();
        private object _parentPaymentData;

        /// <param name="currencySumms">Валютные суммы</param>
        public PaymentData(Money summa,
			CashDeskPaymentType paymentType,
			TxtBinInfo reason,
			PaymentAction paymentAction,
            Receipt.ReceiptType receiptType,
            Dictionary<int, decimal> currencySumms,
            Dictionary<int, decimal> currencyChangeSumms)
		{
            _receiptType = receiptType;
			_summa = summa;
			_paymentType = paymentType;
			_reason = reason;
			_paymentAction = paymentAction;
            // Either map being non-null and non-empty is enough. For example, a null currencySumms
            // with one change entry still marks the payment as multi-currency.
            _isMultyCurrencyPayment = (currencySumms != null && currencySumms.Count > 0) ||
                                  (currencyChangeSumms != null && currencyChangeSumms.Count > 0);

            if (!_isMultyCurrencyPayment)
            {
                // Single-currency case: any empty map the caller passed is replaced by one entry
                // holding summa.DecimalAmount divided by 100, so an amount of 12550 is stored as
                // 125.50 under Money.CurrencyId.
                currencySumms = new Dictionary<int, decimal> { { Money.CurrencyId, summa.DecimalAmount / 100 } };
            }

            // When the caller passes null, the empty dictionaries from the field initializers are
            // kept, so the getters below never run against a null map.
            _currencySumms = currencySumms ?? _currencySumms;
            _currencyChangeSumms = currencyChangeSumms ?? _currencyChangeSumms;
		}
        
        public bool IsMultyCurrencyPayment
        {
            get { return _isMultyCurrencyPayment; }
        }

        /// <summary>
        /// A currency that is not in the map gives zero instead of throwing; the same rule applies
        /// to change amounts below.
        /// </summary>
        public decimal GetCurrencySumma(int currencyId)
        {
            if (!_currencySumms.ContainsKey(currencyId))
            {
                return decimal.Zero;
            }
            return _currencySumms[currencyId];
        }

        public decimal GetCurrencyChangeSumma(int currencyId)
        {
            if (!_currencyChangeSumms.ContainsKey(currencyId))
            {
                return decimal.Zero;
            }
            return _currencyChangeSumms[currencyId];
        }

        /// <summary>
        /// Joins the keys of both maps, where a currency used for both payment and change appears
        /// twice, and passes the list through ListHelper.RemoveDuplicates. A new array is built on
        /// every read.
        /// </summary>
        public int[] UseCurrencies
        {
            get
            {
                var currencies = new List<int>();
                currencies.AddRange(_currencySumms.Keys);
                currencies.AddRange(_currencyChangeSumms.Keys);

                return ListHelper.RemoveDuplicates(currencies).ToArray();
            }
        }

        public Dictionary<int, decimal> CurrencySumms { get { return _currencySumms; } }
        public Dictionary<int, decimal> CurrencyChangeSumms { get { return _currencyChangeSumms; } }


		public int CashierId
		{
			get
			{
				return _cashierId;
			}
			set
			{
				_cashierId = value;
			}
		}
        
        /// <summary>
        /// Changing the action after construction changes what TransactionTypeForBankTerminal
        /// returns.
        /// </summary>
        public PaymentAction PaymentAction
		{
			get
			{
				return _paymentAction;
			}
			set
			{
				_paymentAction = value;
			}
		}

		public Money Summa
		{
			get
			{
				return _summa;
			}
		}

		public CashDeskPaymentType PaymentType
		{
			get
			{
				return _paymentType;
			}
			set
			{
				_paymentType = value;
			}
		}

		public TxtBinInfo Reason
		{
			get
			{
				return _reason;
			}
		}

		public PaymentParameters CardPaymentParameters
		{
			get
			{
				return _cardPaymentParameters;
			}
			set
			{
				_cardPaymentParameters = value;
			}
		}

		/// <summary>
		/// Only the six card payment types below are mapped, each with its own transaction for
		/// Payment, Refund and Cancel. For example, AdvancePaymentCardEx with Refund gives
		/// AdvanceRefoundEx. Any other payment type, or any other action for a listed type, throws
		/// MPCashDeskException with message 1157.
		/// </summary>
		public TransactionType TransactionTypeForBankTerminal
		{
			get
			{
				switch (PaymentType)
				{
					case CashDeskPaymentType.PaymentCard:
					{
						switch (PaymentAction)
						{
							case PaymentAction.Payment:
								return TransactionType.Purchase;

							case PaymentAction.Refund:
								return TransactionType.Refound;

							case PaymentAction.Cancel:
								return TransactionType.Cancel;
							default:
								throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
					}
					case CashDeskPaymentType.AdvancePaymentCard:
					{
						switch (PaymentAction)
						{
							case PaymentAction.Payment:
								return TransactionType.AdvancePurchase;

							case PaymentAction.Refund:
								return TransactionType.AdvanceRefound;

							case PaymentAction.Cancel:
								return TransactionType.AdvanceCancel;
							default:
								throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
					}
					case CashDeskPaymentType.PaymentCardEx:
					{
						switch (PaymentAction)
						{
							case PaymentAction.Payment:
								return TransactionType.PurchaseEx;

							case PaymentAction.Refund:
								return TransactionType.RefoundEx;

							case PaymentAction.Cancel:
								return TransactionType.CancelEx;

							default:
								throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
					}
					case CashDeskPaymentType.AdvancePaymentCardEx:
					{
						switch (PaymentAction)
						{
							case PaymentAction.Payment:
								return TransactionType.AdvancePurchaseEx;

							case PaymentAction.Refund:
								return TransactionType.AdvanceRefoundEx;

							case PaymentAction.Cancel:
								return TransactionType.AdvanceCancelEx;
							default:
								throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
					}
                    case CashDeskPaymentType.ClientBankCard:
					{
						switch (PaymentAction)
						{
							case PaymentAction.Payment:
								return TransactionType.BankClientPayment;
							case PaymentAction.Refund:
								return TransactionType.BankClientRefund;
							case PaymentAction.Cancel:
								return TransactionType.BankClientCancel;
							default:
								throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
					}
                    case CashDeskPaymentType.ClientBankCardEx:
					{
						switch (PaymentAction)
						{
							case PaymentAction.Payment:
								return TransactionType.BankClientPaymentEx;
							case PaymentAction.Refund:
								return TransactionType.BankClientRefundEx;
							case PaymentAction.Cancel:
								return TransactionType.BankClientCancelEx;
							default:
								throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
					}

					default:
						{
							throw new MPCashDeskException(CashDeskSysStrings.GetString(1157));
						}
				}
			}
		}

        public Receipt.ReceiptType ReceiptType
        {
            get { return _receiptType; }
        }

        public Dictionary<Guid, object> ReceiptEnvironment
        {
            get { return _receiptEnvironment; }
            set { _receiptEnvironment = value; }
        }

        /// <summary>
        /// An untyped link to another payment object; this class only stores it.
        /// </summary>
        public object ParentPaymentData
        {
            get { return _parentPaymentData; }
            set { _parentPaymentData = value; }
        }
    }
}
