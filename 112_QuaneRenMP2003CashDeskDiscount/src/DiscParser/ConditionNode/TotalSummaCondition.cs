/*
 * Condition on a total sum, handled the same way as SummaCondition except for its symbol 'T' and
 * its name. Parsing comes from the base class Parse, which the internal constructor calls.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.Conditions;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
  public class TotalSummaCondition : SummaConditionBase
  {
    internal TotalSummaCondition(string condition)        
    {
      Parse(condition);
    }

    public TotalSummaCondition()
      : base()
    {
    }

    public override string Name
    {
      get
      {
        return CultureStrings.TotalSummaConditionName;
      }
    }

    protected internal override ExpressionObject CreateInstance(string expression)
    {
      // The text must be non-empty and start with 'T'; otherwise a corrupt-expression exception is
      // thrown.
      if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
      {
        throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
      }
      return new TotalSummaCondition(expression);
    }

    protected internal override char ExpressionSymbol
    {
      get
      {
        return 'T';
      }
    }
  }
}
