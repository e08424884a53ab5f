namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Text;

    /// <summary>
    /// Содержит условия проверки группы клиента для срабатывания скидки.
    /// </summary>
    public class MbyNCondition : ExpressionObject
    {
        #region Внутренние члены --------------------------

        private int m;
        private int n;

        #endregion
        #region Конструкторы ------------------------------

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal MbyNCondition(string condition)
        {
            Parse(condition);
        }
        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public MbyNCondition()
        {
        }

        #endregion
        #region Свойства ----------------------------------

        public override string Name
        {
            get { return CultureStrings.MbyNConditionName; }
        }
        /// <summary>
        /// Возвращает или задает число M.
        /// </summary>
        public int M
        {
            get { return m; }
            set { m = value; }
        }
        /// <summary>
        /// Возвращает или задает число N.
        /// </summary>
        public int N
        {
            get { return n; }
            set { n = value; }
        }
        /// <summary>
        /// Содержит данные в формате записи БД.
        /// </summary>
        public override string DBData
        {
            get
            {
                // The stored form is "M(m,n)". For example, M 3 and N 2 give "M(3,2)".
                StringBuilder res = new StringBuilder();
                res.Append(ExpressionSymbol);
                res.Append('(');
                res.Append(M.ToString());
                res.Append(',');
                res.Append(N.ToString());
                res.Append(')');

                return res.ToString();
            }
        }

        #endregion
        #region Методы ------------------------------------
        
        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        private void Parse(string condition)
        {
            int tM, tN;
            string body = GetExperessionBody(condition);
            // An empty body is rejected, because both numbers are required.
            if (string.IsNullOrEmpty(body))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            string[] subBody = body.Split(new char[] { ',' });
            // There must be exactly two parts. "M(3)" and "M(3,2,1)" both throw.
            if (subBody.Length != 2)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            if (!int.TryParse(subBody[0], out tM))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }
            if (!int.TryParse(subBody[1], out tN))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            // The properties are assigned only after both numbers parse, so a failure leaves the
            // previous values unchanged.
            M = tM;
            N = tN;
        }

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

            return new MbyNCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            // 'M' is the stored prefix for this condition. It must be unique among the registered
            // condition types.
            get { return 'M'; }
        } 
        #endregion
    }
}
