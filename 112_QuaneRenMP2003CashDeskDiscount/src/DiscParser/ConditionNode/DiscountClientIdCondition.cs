namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    /// <summary>
    /// Содержит условия проверки наличия скидки указанной в скидочной карте клиента.
    /// </summary>
    public class DiscountClientIdCondition : DiscountIdConditionBase
    {
        #region Конструкторы ----------------------------

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal DiscountClientIdCondition(string condition)
        {
            // The stored form is "J(id,id,...)", parsed by the shared ID-list base.
            Parse(condition);
        }
        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public DiscountClientIdCondition()
        {
        }

        #endregion
        #region Свойства -------------------------------

        /// <summary>
        /// Содержит наименование выражения.
        /// </summary>
        public override string Name
        {
            get { return CultureStrings.DiscountClientIdConditionName; }
        }
        #endregion
        #region Методы ---------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // A prefix other than 'J' is rejected here.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new DiscountClientIdCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            // 'J' must stay distinct from 'L', because the two share a body format and only the
            // letter tells them apart.
            get { return 'J'; }
        }

        #endregion
    }
}
