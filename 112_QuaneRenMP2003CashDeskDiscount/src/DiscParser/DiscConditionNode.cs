namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    using System.Collections.Generic;
    using QuaneRen.Globals.Units;
    using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode;

    /// <summary>
    /// Хранит отдельный узел выражения условия скидки.
    /// </summary>
    public class DiscConditionNode : ExpressionNode
    {
        private List<ExpressionObject> expressionObjects = new List<ExpressionObject>();

        /// <summary>
        /// Создает новый экземпляр.
        /// </summary>
        public DiscConditionNode()
        {
            InitExpressionObjects();
        }

        /// <summary>
        /// Создает новый объект, являющийся дочерним для текущего.
        /// </summary>
        /// <remarks>
        /// Родительским для нового объекта автоматически назначается текущий объект.
        /// </remarks>
        /// <returns>Ссылка на созданный объект.</returns>
        public override ExpressionNode CreateChildNode()
        {
            // The new node replaces any existing child node, and its parent link is set to this
            // node.
            ChildNode = new DiscConditionNode();
            ChildNode.ParentNode = this;

            return ChildNode;
        }

        /// <summary>
        /// Создает новый объект, являющийся следующим для текущего.
        /// </summary>
        /// <returns>Ссылка на созданный объект.</returns>
        public override ExpressionNode CreateNextNode()
        {
            // The new node replaces any existing next node, and its back link is set to this node.
            NextNode = new DiscConditionNode();
            NextNode.PreviousNode = this;

            return NextNode;
        }

        /// <summary>
        /// Создает указанное в выражении условие и назначает его текущему узлу.
        /// </summary>
        /// <param name="expression">Описание условия.</param>
        public override void CreateExpressionObject(string expression)
        {
            if (string.IsNullOrEmpty(expression))
            {
                throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
            }

            // The first prototype whose symbol matches the leading letter builds the condition.
            // Each letter must therefore belong to only one registered type, or the earlier type
            // in the list wins.
            foreach (ExpressionObject expressionObject in expressionObjects)
            {
                if (expressionObject.IsCorrect(expression[0]))
                {
                    this.ExpressionObject = expressionObject.CreateInstance(expression);
                    return;
                }
            }

            // An unknown leading letter is treated as a corrupt expression.
            throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
        }

        /// <summary>
        /// Заполняет список поддерживаемых условий.
        /// </summary>
        private void InitExpressionObjects()
        {
            // Each node builds its own set of prototypes. A new condition type must be added here,
            // or its stored expressions fail to parse.
            expressionObjects.Add(new ArticleSetCondition());
            expressionObjects.Add(new ClientGroupCondition());
            expressionObjects.Add(new ClientSummaCondition());
            expressionObjects.Add(new QuantityCondition());
            expressionObjects.Add(new RandomCondition());
            expressionObjects.Add(new SummaCondition());
            expressionObjects.Add(new TotalSummaCondition());
            expressionObjects.Add(new HappyBirthdayCondition());
            expressionObjects.Add(new CashDeskCondition());
            expressionObjects.Add(new GamesCountCondition());
            expressionObjects.Add(new ClientFormPropertyCondition());
            expressionObjects.Add(new BarcExtDataCondition());
            expressionObjects.Add(new MbyNCondition());
            expressionObjects.Add(new DiscountArtIdCondition());
            expressionObjects.Add(new DiscountClientIdCondition());
        }
    }
}
