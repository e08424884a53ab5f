namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    /// <summary>
    /// Базовый класс для объектов, определяющих выражения условий скидки.
    /// </summary>
    /// <remarks>
    /// Не рекомендуется отнаследовать классы выражений непосредственно от данного класса.
    /// Для этого следует использовать классы, наследуемые от ExpressionObject.
    /// </remarks>
    public abstract class ExpressionObject
    {
        /// <summary>
        /// Признак соответствия объекта-выражения заданному символу.
        /// </summary>
        /// <param name="exprSymbol">Символ выражения.</param>
        /// <returns>true - соответствует; false - не соответствует.</returns>
        internal virtual bool IsCorrect(char exprSymbol)
        {
            // The match is by exact character, so the symbol lookup is case-sensitive; 'n' does
            // not select the 'N' condition.
            return ExpressionSymbol == exprSymbol;
        }

        /// <summary>
        /// Наименование объекта.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Содержит данные в формате БД.
        /// </summary>
        public abstract string DBData { get; } 

        /// <summary>
        /// Создает новый объект, основанный на заданном выражении.
        /// </summary>
        /// <param name="expression">Выражение, заданное в БД.</param>
        /// <returns>Ссылка на созданный объект.</returns>
        protected internal abstract ExpressionObject CreateInstance(string expression);

        /// <summary>
        /// Содержит символ ExpressionSymbol.
        /// </summary>
        protected internal abstract char ExpressionSymbol { get; }

        /// <summary>
        /// Извлекает выражение из формата записи БД.
        /// </summary>
        /// <param name="expression">Строка формата записи БД</param>
        /// <returns>Строка, содержащая выражение.</returns>
        protected string GetExperessionBody(string expression)
        {
            // The shortest accepted form is a letter followed by "()", which is three characters
            // and has an empty body.
            if (expression == null || expression.Length < 3)
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }
            // Only the outer shape is checked here: a letter, an opening bracket right after it,
            // and a closing bracket at the end. The letter is not compared with ExpressionSymbol;
            // CreateInstance does that check.
            if (!char.IsLetter(expression[0]) || expression[1] != '(' || expression[expression.Length - 1] != ')')
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            // Drops the letter, the opening bracket and the closing bracket. For example, "D(1,2)"
            // gives "1,2", and "D()" gives an empty string.
            return expression.Substring(2, expression.Length - 3);
        }
    }
}
