/*
 * Parses a condition expression such as "S(1)&(Q(2)|T(3))" into a tree of caller-supplied
 * ExpressionNode objects, evaluates it through a callback, and writes it back as text. A term is a
 * letter followed by a bracketed body; terms are joined by '|' or '&' and grouped with round
 * brackets. Nodes on one level form a NextNode chain, a group hangs off ChildNode, and each node's
 * LogicalOperator joins it to the next node. Parsing runs once, in the constructor, through the
 * shared cursor fields data, dataPosition, isEndData and currentNode.
 */
using System;
using System.Linq;
using System.Text;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    class ExpessionParser
    {
        private class Symbols
        {
            public const char BeginBracket = '(';

            public const char EndBracket = ')';

            public const char LogicalOr = '|';

            public const char LogicalAnd = '&';

            public const char Space = ' ';

            public const char TermBeginBracket ='(';

            public const char TermEndBracket =')';

        }

        /// <summary>
        /// Evaluates one term. CalculateNode calls it for terms from left to right and skips terms
        /// once the result is settled.
        /// </summary>
        public delegate bool CalcExpressionObjectDelegate(ExpressionObject expressionObject);

        private string data;

        private int dataPosition;

        private bool isEndData;

        private ExpressionNode rootNode;

        /// <summary>
        /// The node that the next term or operator attaches to; GetTerm saves and restores it
        /// around a bracketed group.
        /// </summary>
        private ExpressionNode currentNode;

        private CalcExpressionObjectDelegate calcExpressionObject;

        public ExpessionParser(ExpressionNode rootNode, string expessionData)
        {
            this.rootNode = rootNode;

            currentNode = rootNode;

            Data = expessionData;

            DataPosition = 0;

            // A blank or all-space expression skips parsing, leaving the root with neither a term
            // nor a child.
            if (!isEndData)
                Parse();
        }

        public bool CalculateExpression(CalcExpressionObjectDelegate calcExpressionObject)
        {
            this.calcExpressionObject = calcExpressionObject;

            // An empty expression evaluates to true.
            if (rootNode.ExpressionObject == null && rootNode.ChildNode == null)
                return true;

            return CalculateNode(rootNode);
        }

        public override string ToString()
        {
            string result = string.Empty;
            
            if (rootNode.ExpressionObject == null && rootNode.ChildNode == null)
                return string.Empty;

            return NodeToString(rootNode);
        }
        
        /// <summary>
        /// Writes each term as its ExpressionObject.DBData, with groups in brackets and operators
        /// between, and adds no spaces.
        /// </summary>
        private string NodeToString(ExpressionNode node)
        {
            StringBuilder result = new StringBuilder();

            if (node.ExpressionObject == null && node.ChildNode == null)
                throw (new MPDiscountException(CultureStrings.ExpessionCorrupt));

            if (node.ChildNode != null)
            {
                result.Append(Symbols.BeginBracket);

                result.Append(NodeToString(node.ChildNode));

                result.Append(Symbols.EndBracket);
            }
            else
            {
                result.Append(node.ExpressionObject.DBData);
            }

            if (node.NextNode != null)
            {
                // The operator is read through the next node's PreviousNode, so that link must
                // point back to this node.
                switch (node.NextNode.PreviousNode.LogicalOperator)
                {
                    case LogicalOperators.OR:
                        result.Append(Symbols.LogicalOr);
                        result.Append(NodeToString(node.NextNode));
                        break;

                    case LogicalOperators.AND:
                        result.Append(Symbols.LogicalAnd);
                        result.Append(NodeToString(node.NextNode));
                        break;

                    default:
                        throw (new MPDiscountException(CultureStrings.ExpessionCorrupt));
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Combines from the right with no precedence: for a&amp;b|c the chain gives a &amp;&amp;
        /// (b || c). Because &amp;&amp; and || short-circuit, terms after a deciding result never
        /// reach the callback.
        /// </summary>
        private bool CalculateNode(ExpressionNode node)
        {
            if (node.ExpressionObject == null && node.ChildNode == null)
                throw (new MPDiscountException(CultureStrings.ExpessionCorrupt));

            bool result;
            
            if (node.ChildNode != null)
                result = CalculateNode(node.ChildNode);
            else
                result = calcExpressionObject(node.ExpressionObject);

            if (node.NextNode != null)
            {
                switch (node.NextNode.PreviousNode.LogicalOperator)
                {
                    case LogicalOperators.OR:
                        result = result || CalculateNode(node.NextNode);
                        break;

                    case LogicalOperators.AND:
                        result = result && CalculateNode(node.NextNode);
                        break;

                    default:
                        throw (new MPDiscountException(CultureStrings.ExpessionCorrupt));
                }
            }

            return result;
        }

        private int DataPosition
		{
			get
			{
				return dataPosition;
			}
			set
			{
				// Moving past the end only sets isEndData and keeps the last position, so
				// CurrentSymbol still returns the last character. The end-of-data checks below
				// rely on this.
				if (value >= Data.Length)
				{
					isEndData = true;
				}
				else
				{
					dataPosition = value;
				}
			}

		}


        private string Data
		{
			get
			{
                return data;
			}
			set
			{
				// The text is trimmed so leading and trailing spaces don't count. The constructor
				// sets Data before DataPosition because that setter reads Data.Length.
				data = value.Trim();
				isEndData = data.Length == 0;
			}
		}

		private string ErrorString
		{

			get
			{
				// Reports a one-based position, so an error at the first character shows 1.
				return string.Format(CultureStrings.ExpressionStringCorrupt, (DataPosition+1));
			}
		}
        
		private char CurrentSymbol
		{
			get { return Data[DataPosition]; }
		}

		private bool GoToNextSymbol()
		{
			do
			{
				// Skips every space, including spaces inside a term body.
				DataPosition++;
			} while (!isEndData && Data[DataPosition] == Symbols.Space);

			return !isEndData;
		}

        private void Parse()
		{
            GetTerm();
            
            while (GoToNextSymbol())
            {
                switch (CurrentSymbol)
                {
                    case Symbols.LogicalOr:
                        OR();
                        break;

                    case Symbols.LogicalAnd:
                        AND();
                        break;

                    case Symbols.BeginBracket:
                        break;

                    // A closing bracket returns to the GetTerm that opened the group, which checks
                    // for it.
                    case Symbols.EndBracket:
                        return;

                    // Any other symbol after a term throws; "S(1)Q(2)" fails at Q.
                    default:
                        throw (new MPDiscountException(ErrorString));

                }
            }
        }

        private void OR()
        {
            currentNode.LogicalOperator = LogicalOperators.OR;

            // The operator is stored on the node before it, then the new sibling becomes current.
            currentNode = currentNode.CreateNextNode();

            // An operator at the very end leaves the cursor on the operator itself, which GetTerm
            // then rejects.
            GoToNextSymbol();
            GetTerm();
        }

        private void AND()
        {
            currentNode.LogicalOperator = LogicalOperators.AND;

            currentNode = currentNode.CreateNextNode();

            GoToNextSymbol();
            GetTerm();
        }

        private void GetTerm()
		{
            // A group descends into a new child node and parses up to its closing bracket. It then
            // restores the saved node so that the next operator chains at the outer level.
            if (CurrentSymbol == Symbols.BeginBracket)
            {
                ExpressionNode savedNode = currentNode;

                currentNode = currentNode.CreateChildNode();

                GoToNextSymbol();

				Parse();

                if (CurrentSymbol != Symbols.EndBracket)
					throw (new MPDiscountException(ErrorString));

                currentNode = savedNode;

                return;
            }

            if (Char.IsLetter(CurrentSymbol))
            {
                string str = string.Empty;

                str += CurrentSymbol.ToString();

                GoToNextSymbol();
                
                // A letter must be followed by '(', with only spaces allowed between them, so
                // "S100" throws.
                if (CurrentSymbol != Symbols.BeginBracket || isEndData)
                    throw (new MPDomainException(ErrorString));

                str += CurrentSymbol.ToString();

                // The body is copied up to and including the first ')', so a term body cannot
                // contain a closing bracket.
                while(GoToNextSymbol())
                {
                    str += CurrentSymbol.ToString();

                    if (CurrentSymbol == Symbols.EndBracket)
                        break;
                }

                // Running out of text before ')' leaves the last character current, so "S(1"
                // throws here.
                if (CurrentSymbol != Symbols.EndBracket)
                    throw (new MPDomainException(ErrorString));

                currentNode.CreateExpressionObject(str);

                return;
            }

            // Malformed terms raise MPDomainException rather than MPDiscountException.
            throw (new MPDomainException(ErrorString));
 		}
    }
}
