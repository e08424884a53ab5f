/*
 * Adds the symbol 'S' and its own name to SummaConditionBase. The internal constructor hands the
 * expression text to the base class Parse, so reading and writing the amount stay in the base.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.Conditions;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
  /// <summary>
  /// Условие: сумма позиции в документе.
  /// </summary>
  public class SummaCondition : SummaConditionBase
  {
    internal SummaCondition(string condition)        
    {
      Parse(condition);
    }

    public SummaCondition()
      : base()
    {
    }

    public override string Name
    {
      get
      {
        return CultureStrings.SummaConditionName;
      }
    }

    protected internal override ExpressionObject CreateInstance(string expression)
    {
      // Only text starting with 'S' is accepted, so a 'T' expression cannot build this type.
      if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
      {
        throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
      }
      return new SummaCondition(expression);
    }

    protected internal override char ExpressionSymbol
    {
      get
      {
        return 'S';
      }
    }
  }
}
