namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Содержит условия проверки наличия указанной скидки.
    /// </summary>
    public abstract class DiscountIdConditionBase : ExpressionObject
    {
        protected List<int> discountsId = new List<int>();

        /// <summary>
        /// Возвращает список скидок.
        /// </summary>
        public List<int> DiscountsId
        {
            get { return discountsId; }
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

                // The IDs are written as a comma list after the '('. An empty list gives "J()" or
                // "L()".
                foreach (int id in DiscountsId)
                {
                    if (res[res.Length - 1] != '(')
                    {
                        res.Append(',');
                    }
                    res.Append(id);
                }
                res.Append(')');

                return res.ToString();
            }
        }

        #region Методы ----------------------------------------

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        protected virtual void Parse(string condition)
        {
            int code;
            string body = GetExperessionBody(condition);
            // An empty body is valid and leaves the list empty.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            string[] subBody = body.Split(new char[] { ',' });
            foreach (string s in subBody)
            {
                // Entries that are not integers are skipped silently. Duplicates are kept in
                // order.
                if (int.TryParse(s, out code))
                {
                    discountsId.Add(code);
                }
            }
        }

        #endregion
    }
}
