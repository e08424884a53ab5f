using System;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Валюта - <see cref="Firm"/>
    /// </summary>
    [Serializable()]
    public class Currency
    {
        /// <summary>
        /// Set only by the constructor and without a setter, so the ID is fixed for the object's
        /// life.
        /// </summary>
        private int currencyID;
        private string currencyName;
        /// <summary>
        /// Stays 0 until assigned. The setter accepts any value, zero and negative included.
        /// </summary>
        private decimal currencyRate;

        /// <summary>
        /// Конструктор объекта <see cref="Currency"/>
        /// </summary>
        /// <param name="currencyID">Первичный ключ валюты</param>
        public Currency(int currencyID)
        {
            this.currencyID = currencyID;
        }
        #region Property

        /// <summary>
        /// Первичный ключ валюты
        /// </summary>
        public int CurrencyID
        {
            get { return currencyID; }
        }

        /// <summary>
        /// Имя валюты
        /// Например: рубли, доллары
        /// </summary>
        public string CurrencyName
        {
            get { return currencyName; }
            set { currencyName = value; }
        }

        /// <summary>
        /// Курс перевода из определенной валюты в рубли.
        /// </summary>
        public decimal CurrencyRate
        {
            get { return currencyRate; }
            set { currencyRate = value; }
        }

        #endregion
    }
}
