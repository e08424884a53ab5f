/*
 * Carries the result of one bank terminal payment: the sum, acode and rcode, card number, mfo,
 * transaction type and id, slip lines, bonus sums per item and nested child payments. The
 * constructor fixes the sum, codes, card number, mfo and type, and none of these has a setter. The
 * id, info text, cancel flag, print lines and bonus sums are filled in later through setters.
 * Getters for the card number, info text and mfo cut long stored values, while Clone copies the
 * stored values uncut.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
namespace QuaneRen.Devices.BankTerminals
{
    /// <summary>
    /// [Serializable] makes binary serialization write the fields, so the full-length strings and
    /// the child list go into the stream, not the cut property values.
    /// </summary>
    [Serializable]
    public class PaymentParameters : ICloneable
    {
        private string acode;
        private string rcode;
        private string cardNumber;
        private string transactionInfo;
		private string mfo;
        private TransactionType transactionType;
        private string transactionId;
        private Money summa;
        private List<string> dataForPrint;
        private bool isCancelPayment;

        /// <summary>
        /// Initialized here so every constructor, including the private one Clone uses, starts with
        /// an empty list rather than null.
        /// </summary>
        private List<PaymentParameters> _childPaymentParameters = new List<PaymentParameters>();
        
        public PaymentParameters(Money summa, string acode, string rcode, string cardNumber, string mfo, TransactionType transactionType)
        {
            this.summa = summa;
            this.acode = acode;
            this.rcode = rcode;
            this.cardNumber = cardNumber;
			this.mfo = mfo;
            this.transactionType = transactionType;
            
        }

        /// <summary>
        /// Leaves every field at its default; only Clone calls it, and Clone then sets the fields
        /// itself.
        /// </summary>
        private PaymentParameters()
        {

        }

        /// <summary>
        /// Bonus sums the terminal paid per receipt item (by item id), or null.
        /// </summary>
        public Dictionary<int, Money> BonusSumItems { get; set; }

        /// <summary>
        /// There is no setter, but the returned list is the live one, so callers add child payments
        /// to it directly.
        /// </summary>
        public List<PaymentParameters> ChildPaymentParameters
        {
            get
            {
                return _childPaymentParameters;
            }
        }
        
        public string TransactionInfo
        {
            get 
            {
                // A 1500-character value reads as its first 1024 characters, while the field
                // itself keeps all 1500; null or empty comes back unchanged.
                if (!String.IsNullOrEmpty(transactionInfo) && transactionInfo.Length > 1024)
                {
                   return transactionInfo.Substring(0, 1024);
                }
                return transactionInfo;
            }
            set { transactionInfo = value; }
        }

        public bool IsCancelPayment
        {
            get { return isCancelPayment; }
            set { isCancelPayment = value; }
        }

        public string ACode
        {
            get { return acode; }
        }

        public string RCode
        {
            get { return rcode; }
        }

        
        
        public string CardNumber
        {
            get
            {
                // A 19-digit value reads as its first 16 digits.
                if (!String.IsNullOrEmpty(cardNumber) && cardNumber.Length > 16)
                {
                    return cardNumber.Substring(0, 16);
                }
                return cardNumber;
            }
        }
         
        public string MFO
        {
            get
            {
                if (!String.IsNullOrEmpty(mfo) && mfo.Length > 1024)
                {
                    return mfo.Substring(0, 1024);
                }
                return mfo;
            }
        }

        public TransactionType TransactionType
        {
            get { return transactionType; }
        }

        public string TransactionId
        {
            get { return transactionId; }
            set { transactionId = value; }
        }

        public Money Summa
        {
            get { return summa; }
        }

        public List<string> DataForPrint
        {
            get { return dataForPrint; }
            set { dataForPrint = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy gets the codes, strings, type, id and sum, but IsCancelPayment stays false
            // and ChildPaymentParameters starts empty, since neither is copied.
            PaymentParameters paymentParametersCloned = new PaymentParameters();
            paymentParametersCloned.acode = this.acode;
            paymentParametersCloned.rcode = this.rcode;
            paymentParametersCloned.cardNumber = this.cardNumber;
            paymentParametersCloned.transactionInfo = this.transactionInfo;
            paymentParametersCloned.mfo = this.mfo;
            paymentParametersCloned.transactionType = this.transactionType;
            paymentParametersCloned.transactionId = this.transactionId;
            paymentParametersCloned.summa = this.summa;
            // The dictionary is shared, not copied, so changing bonus sums through the clone
            // changes them for the original too.
            paymentParametersCloned.BonusSumItems = this.BonusSumItems;
            // A null print list stays null; otherwise the clone gets its own list of the same
            // strings, so adding lines to one does not change the other.
            if (this.dataForPrint != null)
            {
                paymentParametersCloned.dataForPrint = new List<string>();
                paymentParametersCloned.dataForPrint.AddRange(this.dataForPrint);
            }
            
            return paymentParametersCloned;
        }

        #endregion
    }
}
