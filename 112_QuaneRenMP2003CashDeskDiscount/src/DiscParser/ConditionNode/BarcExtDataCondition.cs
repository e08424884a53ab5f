namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System.Text;

    /// <summary>
    /// Содержит условия проверки дополнительных данных считанного штриход-кода для срабатывания скидки.
    /// </summary>
    public class BarcExtDataCondition : StringDataConditionBase
    {
        #region Конструкторы --------------------------

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal BarcExtDataCondition(string condition)
        {
            // The stored form is "B(value)". The whole body is the value.
            Parse(condition);
        }
        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public BarcExtDataCondition()
        {
        }

        #endregion
        #region Свойства -----------------------------

        /// <summary>
        /// Содержит данные в формате записи БД.
        /// </summary>
        public override string DBData
        {
            get
            {
                // The value is written unchanged inside the brackets. The DataValue setter keeps
                // brackets and commas out of it.
                StringBuilder res = new StringBuilder();
                res.Append(ExpressionSymbol);
                res.Append('(');
                res.Append(DataValue);
                res.Append(')');

                return res.ToString();
            }
        }
        /// <summary>
        /// Содержит наименование выражения.
        /// </summary>
        public override string Name
        {
            get { return CultureStrings.BarcExtDataName; }
        }
        #endregion
        #region Методы --------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // Only expressions with the 'B' prefix are accepted here.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new BarcExtDataCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            get { return 'B'; }
        }

        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        private void Parse(string condition)
        {
            string body = GetExperessionBody(condition);
            // An empty value is rejected, so "B()" throws.
            if (string.IsNullOrEmpty(body))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            // The body is not split on commas, so it is all passed on as one value or tag.
            ParseDataValue(body);
        }
        #endregion
    }
}
