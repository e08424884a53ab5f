namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    /// <summary>
    /// Содержит условия проверки наличия скидки указанной в скидочной карте артикула.
    /// </summary>
    public class DiscountArtIdCondition : DiscountIdConditionBase
    {
        #region Конструкторы ----------------------------

        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal DiscountArtIdCondition(string condition)
        {
            // The stored form is "L(id,id,...)", parsed by the shared ID-list base.
            Parse(condition);
        }
        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public DiscountArtIdCondition()
        {
        }

        #endregion
        #region Свойства -------------------------------

        /// <summary>
        /// Содержит наименование выражения.
        /// </summary>
        public override string Name
        {
            get { return CultureStrings.DiscountArtIdConditionName; }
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
            // A prefix other than 'L' is rejected. 'J' uses the same body format but is a
            // different condition.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new DiscountArtIdCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            // 'L' must stay distinct from 'J', because the two share a body format and only the
            // letter tells them apart.
            get { return 'L'; }
        }

        #endregion
    }
}
