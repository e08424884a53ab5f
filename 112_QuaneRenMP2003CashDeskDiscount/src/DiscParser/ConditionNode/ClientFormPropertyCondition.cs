namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    using System;
    using System.Text;

    /// <summary>
    /// Содержит условия проверки дополнительного свойства в документах от обменников для срабатывания скидки.
    /// </summary>
    public class ClientFormPropertyCondition : StringDataConditionBase
    {
        #region Члены --------------------------------------------------

        private int formId;
        private int formItemId;

        #endregion
        #region Конструкторы -------------------------------------------

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal ClientFormPropertyCondition(string condition)
        {
            // The stored form is "A(formId,formItemId,value)".
            Parse(condition);
        }
        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public ClientFormPropertyCondition()
        {
        }

        #endregion
        #region Свойства -----------------------------------------------

        /// <summary>
        /// Возвращает наименование выражения.
        /// </summary>
        public override string Name
        {
            get { return CultureStrings.ClientFormPropertyName; }
        }
        /// <summary>
        /// Возвращает или задает идентификатор формы документа от обменника.
        /// </summary>
        public int FormId
        {
            get { return formId; }
            set { formId = value; }
        }
        /// <summary>
        /// Возвращает или задает идентификатор свойства формы документа от обменника.
        /// </summary>
        public int FormItemId
        {
            get { return formItemId; }
            set { formItemId = value; }
        }
        /// <summary>
        /// Содержит данные в формате записи БД.
        /// </summary>
        public override string DBData
        {
            // The value is written unchanged. The DataValue setter removes commas and brackets,
            // which keeps the three-part split valid. Text passed through ParseDataValue is not
            // cleaned this way.
            get 
            {
                StringBuilder res = new StringBuilder();
                res.Append(ExpressionSymbol);
                res.Append('(');
                res.Append(FormId.ToString());
                res.Append(',');
                res.Append(FormItemId.ToString());
                res.Append(',');
                res.Append(DataValue);
                res.Append(')');

                return res.ToString();
            }
        }
        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            get { return 'A'; }
        }
        #endregion
        #region Методы -------------------------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected  internal override ExpressionObject CreateInstance(string expression)
        {
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new ClientFormPropertyCondition(expression);
        }
        /// <summary>
        /// Создает объект, основанный на данных в формате записи БД.
        /// </summary>
        /// <param name="condition">Строка формата записи БД.</param>
        private void Parse(string condition)
        {
            string body = GetExperessionBody(condition);
            // An empty body is rejected here, unlike the list conditions, which accept "()".
            if (string.IsNullOrEmpty(body))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            string[] subBody = body.Split(new char[] { ',' });
            // There must be exactly three parts, because a comma inside the value would split it
            // further. Both IDs must be integers.
            if ((subBody.Length != 3) ||
                (!int.TryParse(subBody[0], out formId)) ||
                (!int.TryParse(subBody[1], out formItemId)))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            // The third part may be a {tag{param}} form, which ParseDataValue breaks into its tag
            // and parameters.
            ParseDataValue(subBody[2]);
        }

        #endregion
    }
}
