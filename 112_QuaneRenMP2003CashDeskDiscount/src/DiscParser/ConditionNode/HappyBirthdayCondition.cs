namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using QuaneRen.Globals.Units;
    using System.Text;

    /// <summary>
    /// Содержит условия для выполнения скидки в связи с днем рождения клиента.
    /// </summary>
    public class HappyBirthdayCondition : ClientGroupConditionBase
    {
        private uint dayPeriod;

        #region Конструктор ---------------------------------

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal HappyBirthdayCondition(string condition)
        {
            Parse(condition);
        }

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public HappyBirthdayCondition()
        {
        }

        #endregion

        /// <summary>
        /// Диапазон дней(до и после Д.Р.), начиная с которого клиенту полагается скидка.
        /// </summary>
        public uint DayPeriod
        {
            get { return dayPeriod; }
            set { dayPeriod = value; }
        }

        public override string Name
        {
            get { return CultureStrings.HappyBirthdayConditionName; }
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
                // The day period is always written first, followed by the groups. For example, 3
                // days and group 5 give "H(3,5)".
                res.Append(dayPeriod);
                
                foreach (int group in Groups)
                {
                    res.Append(',');
                    res.Append(group);
                }
                res.Append(')');

                return res.ToString();
            }
        }

        #region Методы --------------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new HappyBirthdayCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            get { return 'H'; }
        }

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        protected override void Parse(string condition)
        {
            int code;
            string body = GetExperessionBody(condition);
            // "H()" is accepted and leaves DayPeriod at 0 with no groups.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            string[] subBody = body.Split(new char[] { ',' });
            if (subBody.Length == 0)
            {
                throw new MPDiscountException(CultureStrings.HappyBirthdayDayPeriodNotFound);
            }

            // The first part must be a uint. A negative or non-numeric period throws.
            if (!uint.TryParse(subBody[0], out dayPeriod))
            {
                throw new MPDiscountException(CultureStrings.HappyBirthdayDayPeriodNotFound);
            }

            // The group IDs follow the period. Entries that are not integers are skipped silently.
            for (int i = 1; i < subBody.Length; i++ )
            {
                if (int.TryParse(subBody[i], out code))
                {
                    groups.Add(code);
                }
            }
        }

        #endregion
    }
}
