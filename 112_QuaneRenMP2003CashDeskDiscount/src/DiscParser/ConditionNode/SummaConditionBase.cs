namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Text;
    using QuaneRen.Globals.Units;
    
    /// <summary>
    /// Базовый класс для условия проверки суммы для срабатывания скидки.
    /// </summary>
    public abstract class SummaConditionBase : ExpressionObject
    {
        #region Внутренние члены -------------------------------

        private Money? beginSumma;
        private Money? endSumma;

        #endregion
        #region Открытые свойства -----------------------------

        /// <summary>
        /// Возвращает или задает начальную сумму, с которой выполняется условие скидки.
        /// Если null, то сумма не проверяется.
        /// </summary>
        public Money? BeginSumma
        {
            get { return beginSumma; }
            set { beginSumma = value; }
        }
        /// <summary>
        /// Возвращает или задает сумму, по достижению которой уже бессмысленно анализировать условие скидки.
        /// Если null - сумма всегда больше заданной.
        /// </summary>
        public Money? EndSumma
        {
            get { return endSumma; }
            set { endSumma = value; }
        }
        /// <summary>
        /// Содержит данные в формате записи БД.
        /// </summary>
        public override string DBData
        {
            get 
            {
                StringBuilder res = new StringBuilder();
                res.Append(ExpressionSymbol);
                res.Append('(');
                // A missing sum is written as an empty part. The "S" format is used so that Parse
                // can read the sum back.
                res.Append(!BeginSumma.HasValue ? string.Empty : BeginSumma.Value.ToString("S"));
                res.Append(',');
                res.Append(!EndSumma.HasValue ? string.Empty : EndSumma.Value.ToString("S"));
                res.Append(')');

                return res.ToString();
            }
        }

        #endregion
        #region Методы ----------------------------------------

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        protected void Parse(string condition)
        {
            decimal tempMoney;
            string body = GetExperessionBody(condition);
            // "C()" leaves both sums null, which means no sum limits apply.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            string[] subBody = body.Split(new char[] { ',' });
            if (subBody.Length != 0 && !string.IsNullOrEmpty(subBody[0]))
            {
                // The sum is parsed with the current culture, so the decimal separator depends on
                // that culture.
                if (!decimal.TryParse(subBody[0], out tempMoney))
                {
                    throw new MPDiscountException(CultureStrings.MoneyValueCorrupt);
                }
                beginSumma = new Money(tempMoney);
            }

            // Parts after the second are ignored.
            if (subBody.Length > 1 && !string.IsNullOrEmpty(subBody[1]))
            {
                if (!decimal.TryParse(subBody[1], out tempMoney))
                {
                    throw new MPDiscountException(CultureStrings.MoneyValueCorrupt);
                }
                endSumma = new Money(tempMoney);
            }            
        }

        #endregion
    }
}
