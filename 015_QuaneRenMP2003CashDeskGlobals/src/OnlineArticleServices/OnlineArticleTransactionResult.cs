using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
    /// <summary>
    /// Результат операции с услугой.
    /// </summary>
    [Serializable]
    public class OnlineArticleTransactionResult
    {
        /// <summary>
        /// Строки для печати.
        /// </summary>
        private string[] printerStrings;
        /// <summary>
        /// Идентификатор транзакции.
        /// </summary>
        private string transactionId;

        /// <summary>
        /// Дополнительные результаты.
        /// </summary>
        private Dictionary<ResultExtParameterKey, object> extParameters;
        /// <summary>
        /// Идентификатор услуги.
        /// </summary>
        private string serviceId;

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="serviceId">Идентификатор услуги.</param>
        /// <param name="transactionId">Идентификатор операции.</param>
        /// <param name="printerStrings">Строки для печати чека.</param>
        public OnlineArticleTransactionResult(string serviceId,
            string transactionId, IEnumerable<string> printerStrings)
        {
            this.serviceId = serviceId;
            this.transactionId = transactionId;

            // A null sequence leaves printerStrings null, unlike the empty array that the info
            // class uses for its parameters, so readers must check PrinterStrings for null.
            if (printerStrings != null)
                this.printerStrings = new List<string>(printerStrings).ToArray();

            // This dictionary is always created, so ExtParameters is never null.
            extParameters = new Dictionary<ResultExtParameterKey, object>();
        }

        /// <summary>
        /// Строки для печати.
        /// </summary>
        public string[] PrinterStrings
        {
            get
            {
                return printerStrings;
            }
        }

        /// <summary>
        /// Идентификатор транзакции.
        /// </summary>
        public string TransactionId
        {
            get
            {
                return transactionId;
            }
        }

        /// <summary>
        /// Идентификатор услуги.
        /// </summary>
        public string ServiceId
        {
            get
            {
                return serviceId;
            }
            set
            {
                serviceId = value;
            }
        }

        /// <summary>
        /// Дополнительные результаты.
        /// </summary>
        public Dictionary<ResultExtParameterKey, object> ExtParameters
        {
            get
            {
                return extParameters;
            }
        }
    }
}
