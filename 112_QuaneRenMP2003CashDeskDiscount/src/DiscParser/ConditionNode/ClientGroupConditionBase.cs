namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Содержит условия проверки группы клиента для срабатывания скидки.
    /// </summary>
    public abstract class ClientGroupConditionBase : ExpressionObject
    {
        /// <summary>
        /// Содержит список групп.
        /// </summary>
        protected List<int> groups = new List<int>();

        /// <summary>
        /// Возвращает список групп.
        /// </summary>
        public List<int> Groups
        {
            get { return groups; }
        }

        /// <summary>
        /// Содержит данные в формате записи БД.
        /// </summary>
        public override string DBData
        {
            // The groups are written as a comma list. For example, groups 3 and 5 give "G(3,5)",
            // and no groups give "G()", which parses back to an empty list.
            get
            {
                StringBuilder res = new StringBuilder();
                res.Append(ExpressionSymbol);
                res.Append('(');

                foreach (int group in Groups)
                {
                    // A comma is written before every group except the first, which is detected
                    // because the '(' is still the last character.
                    if (res[res.Length - 1] != '(')
                    {
                        res.Append(',');
                    }
                    res.Append(group);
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
            // "G()" gives an empty body and leaves the list empty without an error.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            string[] subBody = body.Split(new char[] { ',' });
            foreach (string s in subBody)
            {
                // Entries that are not integers are skipped silently rather than rejected.
                // Duplicates are kept.
                if (int.TryParse(s, out code))
                {
                    groups.Add(code);
                }
            }
        }

        #endregion
    }
}
