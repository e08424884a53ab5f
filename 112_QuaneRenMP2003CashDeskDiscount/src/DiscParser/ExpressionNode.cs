/*
 * Abstract node of the tree that ExpessionParser builds. Subclasses decide how child nodes,
 * sibling nodes and term objects are created, while the base class holds the links and the
 * operator that joins a node to its next sibling.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	public abstract class ExpressionNode
	{	        
		protected ExpressionNode parentNode;

		protected ExpressionNode childNode;

		protected ExpressionNode nextNode;
		
		protected ExpressionNode previousNode;

        /// <summary>
        /// Joins this node to NextNode; ExpessionParser reads it through NextNode.PreviousNode.
        /// </summary>
        protected LogicalOperators logicalOperator;

		protected ExpressionObject expressionObject;

		public abstract ExpressionNode CreateChildNode();		

		public abstract ExpressionNode CreateNextNode();	       
        
		public abstract void CreateExpressionObject(string expression);
        
		public virtual ExpressionNode ChildNode
		{
			get {  return childNode; }
			set {  childNode = value; }
		}
		
		public virtual ExpressionNode NextNode
		{
			get { return nextNode; }
			set { nextNode = value;  }
		}
		
		public virtual ExpressionNode ParentNode
		{
			get { return parentNode;  }
			set { parentNode = value; }
		}
		
		public virtual ExpressionNode PreviousNode
		{
			get {  return previousNode; }
			set {  previousNode = value; }
		}
		
		public virtual LogicalOperators LogicalOperator
		{
			get { return logicalOperator; }
			set { logicalOperator = value; }
		}

        /// <summary>
        /// A node with a child is a group, so its term object reads as null even if one was stored.
        /// </summary>
        public virtual ExpressionObject ExpressionObject
		{
			get
			{ 
                if (ChildNode != null)
					return null;
                else
                    return expressionObject;
			}
			set { expressionObject = value; }
		}
	}
}
