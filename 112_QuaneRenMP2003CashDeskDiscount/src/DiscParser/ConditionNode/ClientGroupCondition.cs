namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    /// <summary>
    /// Содержит условия проверки группы клиента для срабатывания скидки.
    /// </summary>
    public class ClientGroupCondition : ClientGroupConditionBase
    {
        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal ClientGroupCondition(string condition)
        {
            // The expression must already start with 'G'; CreateInstance checks this before
            // calling here.
            Parse(condition);
        }

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public ClientGroupCondition()
        {
        }


        public override string Name
        {
            get { return CultureStrings.ClientGroupConditionName; }
        }

        #region Методы -----------------------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // The symbol is checked here because the base body parser accepts any leading letter.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new ClientGroupCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            // 'G' is the stored prefix for client group conditions. It must be unique among the
            // registered condition types.
            get { return 'G'; }
        }

        #endregion
    }
}
