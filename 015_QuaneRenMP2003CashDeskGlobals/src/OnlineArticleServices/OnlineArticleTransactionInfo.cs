using System;
using System.Collections.Generic;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
    /// <summary>
    /// Информация о операции с услугой.
    /// </summary>
    [Serializable]
    public class OnlineArticleTransactionInfo
    {
        /// <summary>
        /// Цена
        /// </summary>
        private Money cost;
        /// <summary>
        /// Количество
        /// </summary>
        private Quantity count;
        /// <summary>
        /// Идентификатор услуги.
        /// </summary>
        private string serviceId;

        /// <summary>
        /// Параметры.
        /// </summary>
        private OnlineArticleTransactionParameter[] parameters;
        /// <summary>
        /// Дополнительные параметры.
        /// </summary>
        private Dictionary<ExtParameterKey, object> extParameters;

        /// <summary>
        /// Строки для табло.
        /// </summary>
        private string[] indicatorStrings;

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="serviceId">Идентификатор услуги.</param>
        public OnlineArticleTransactionInfo(string serviceId)
            : this(serviceId, null)
        {
        }

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="serviceId">Идентификатор услуги.</param>
        /// <param name="parameters">Параметры.</param>
        public OnlineArticleTransactionInfo(
            string serviceId,
            IEnumerable<OnlineArticleTransactionParameter> parameters)
        {
            // The serviceId is stored unchecked and may be null.
            this.serviceId = serviceId;

            // The incoming sequence is copied into a fresh array, so later changes to the caller's
            // collection do not reach Parameters.
            if (parameters != null)
                this.parameters =
                    new List<OnlineArticleTransactionParameter>(
                    parameters).ToArray();
            else
                this.parameters = new OnlineArticleTransactionParameter[0];

            // The dictionary always exists, so callers can add entries without a null check; it
            // must hold serializable values if the object is serialized.
            extParameters = new Dictionary<ExtParameterKey, object>();
        }

        /// <summary>
        /// Цена.
        /// </summary>
        public Money Cost
        {
            get
            {
                return cost;
            }
            set
            {
                cost = value;
            }
        }

        /// <summary>
        /// Количество.
        /// </summary>
        public Quantity Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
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
        /// Параметры.
        /// </summary>
        public OnlineArticleTransactionParameter[] Parameters
        {
            // The array itself is handed out, so changes to its elements are visible in this
            // object.
            get
            {
                return parameters;
            }
        }

        /// <summary>
        /// Дополнительные параметры.
        /// </summary>
        public Dictionary<ExtParameterKey, object> ExtParameters
        {
            get
            {
                return extParameters;
            }
        }

        /// <summary>
        /// Строки для табло.
        /// </summary>
        public string[] IndicatorStrings
        {
            get
            {
                // Null until set; the constructors never fill it.
                return indicatorStrings;
            }
            set
            {
                indicatorStrings = value;
            }
        }
    }
}
