namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
    /// <summary>
    /// Содержит условия проверки суммы клиента для срабатывания скидки.
    /// </summary>
    public class ClientSummaCondition : SummaConditionBase
    {
        /// <summary>
        /// Создает новый объект, основанным на данных из БД.
        /// </summary>
        internal ClientSummaCondition(string condition)
        {
            // The base Parse fills the begin and end sums from "C(begin,end)".
            Parse(condition);
        }

        /// <summary>
        /// Создает новый объект.
        /// </summary>
        public ClientSummaCondition()
        {
        }

        public override string Name
        {
            get { return CultureStrings.ClientSummaConditionName; }
        }

        #region Методы --------------------------------------

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // A prefix other than 'C' is rejected, even though the body format is shared with the
            // other sum conditions.
            if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            return new ClientSummaCondition(expression);
        }

        /// <summary>
        /// Содержит символ выражения.
        /// </summary>
        protected internal override char ExpressionSymbol
        {
            // 'C' is the stored prefix for client sum conditions. It must be unique among the
            // registered condition types.
            get { return 'C'; }
        }

        #endregion
    }
}
