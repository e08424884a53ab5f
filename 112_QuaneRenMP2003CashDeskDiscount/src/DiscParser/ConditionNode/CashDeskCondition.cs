namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Содержит условия проверки кассы для срабатывания скидки.
    /// </summary>
    public class CashDeskCondition : ExpressionObject
    {
        /// <summary>
        /// This list is filled in stored order, and duplicates are not removed.
        /// </summary>
        protected List<int> cashDesks = new List<int>();

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal CashDeskCondition(string condition)
        {
            Parse(condition);
        }

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public CashDeskCondition()
        {
        }

        /// <summary>
        /// Номера касс.
        /// </summary>
        public List<int> CashDesks
        {
            get { return cashDesks; }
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

                // The cash desks are written as "D(1,2)". An empty list gives "D()".
                foreach (int cashDesk in CashDesks)
                {
                    if (res[res.Length - 1] != '(')
                    {
                        res.Append(',');
                    }
                    res.Append(cashDesk);
                }
                res.Append(')');

                return res.ToString();
            }
        }

        public override string Name
        {
            get { return CultureStrings.CashDeskConditionName; }
        }

        #region Методы --------------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // The symbol check lives here because GetExperessionBody only requires a leading
            // letter.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new CashDeskCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            get { return 'D'; }
        }

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        protected virtual void Parse(string condition)
        {
            int code;
            string body = GetExperessionBody(condition);
            // "D()" is valid and means no cash desks.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            string[] subBody = body.Split(new char[] { ',' });
            foreach (string s in subBody)
            {
                // Entries that are not numbers are dropped without an error, so "D(1,x,2)" gives 1
                // and 2.
                if (int.TryParse(s, out code))
                {
                    cashDesks.Add(code);
                }
            }
        }

        #endregion
    }
}
