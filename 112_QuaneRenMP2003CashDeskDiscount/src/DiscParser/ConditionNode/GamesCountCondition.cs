namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Text;

    /// <summary>
    /// Содержит условия проверки количества использований скидочной карты (или проигранных партий) для срабатывания скидки.
    /// </summary>
    public class GamesCountCondition : ExpressionObject
    {
        private int? beginCount;
        private int? endCount;

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal GamesCountCondition(string condition)
        {
            Parse(condition);
        }

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public GamesCountCondition()
        {
        }

        public override string Name
        {
            get { return CultureStrings.GamesCountConditionName; }
        }

        /// <summary>
        /// Начальное количество, начиная с которого имеет смысл проверка условия.
        /// </summary>
        public int? BeginCount
        {
            get { return beginCount; }
            set { beginCount = value; }
        }

        /// <summary>
        /// Количество, по достижению которого уже бессмысленно проверять условие.
        /// </summary>
        public int? EndCount
        {
            get { return endCount; }
            set { endCount = value; }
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
                // A missing bound is written as an empty part. For example, only an end of 10
                // gives "K(,10)".
                res.Append(!BeginCount.HasValue ? string.Empty : BeginCount.Value.ToString());
                res.Append(',');
                res.Append(!EndCount.HasValue ? string.Empty : EndCount.Value.ToString());
                res.Append(')');

                return res.ToString();
            }
        }

        #region Методы --------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // A prefix other than 'K' is rejected.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new GamesCountCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            get { return 'K'; }
        }

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        private void Parse(string condition)
        {
            int tempInt;
            string body = GetExperessionBody(condition);
            // "K()" leaves both bounds null without an error.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            string[] subBody = body.Split(new char[] { ',' });
            // An empty part means there is no lower bound. A part that is present but not a number
            // throws.
            if (subBody.Length > 0 && !string.IsNullOrEmpty(subBody[0]))
            {
                if (!int.TryParse(subBody[0], out tempInt))
                {
                    throw new MPDiscountException(CultureStrings.QuantityValueCorrupt);
                }
                beginCount = tempInt;
            }

            // A missing second part or an empty one leaves EndCount null. Parts after the second
            // are ignored.
            if (subBody.Length > 1 && !string.IsNullOrEmpty(subBody[1]))
            {
                if (!int.TryParse(subBody[1], out tempInt))
                {
                    throw new MPDiscountException(CultureStrings.QuantityValueCorrupt);
                }
                endCount = tempInt;
            }
        }
        #endregion
    }
}
