/*
 * Models a discount condition on an item quantity range, kept in text form as "Q(3,10)", where
 * either bound may be left empty. The internal constructor passes that text to Parse, which gets
 * the expression body from the base helper GetExperessionBody, splits it on commas and reads each
 * non-empty part as an unsigned number. DBData rebuilds the same shape from the two bounds.
 * CreateInstance checks for the leading 'Q' before it builds a parsed instance.
 */
using System;
using System.Linq;
using System.Text;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.Conditions;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
  public class QuantityCondition : ExpressionObject
  {
    /// <summary>
    /// A null bound means that side of the range was not given in the text.
    /// </summary>
    private uint? beginQuantity;
    private uint? endQuantity;

    internal QuantityCondition(string condition)
    {
      Parse(condition);
    }

    public QuantityCondition()
      : base()
    {
    }

    public override string Name
    {
      get
      {
        return CultureStrings.QuantityConditionName;
      }
    }

    public uint? BeginQuantity
    {
      get
      {
        return beginQuantity;
      }
      set
      {
        this.beginQuantity = value;
      }
    }

    public uint? EndQuantity
    {
      get
      {
        return endQuantity;
      }
      set
      {
        this.endQuantity = value;
      }
    }

    public override string DBData
    {
      get
      {
        StringBuilder DBData = new StringBuilder();
        DBData.Append(this.ExpressionSymbol);
        DBData.Append('(');
        // A missing bound is written as nothing, so a begin of 5 with no end gives "Q(5,)".
        DBData.Append(!this.BeginQuantity.HasValue ? string.Empty : this.BeginQuantity.Value.ToString());
        DBData.Append(',');
        DBData.Append(!this.EndQuantity.HasValue ? string.Empty : this.EndQuantity.Value.ToString());
        DBData.Append(')');
        return DBData.ToString();
      }
    }

    protected internal override ExpressionObject CreateInstance(string expression)
    {
      if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
      {
        throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
      }
      return new QuantityCondition(expression);
    }

    protected internal override char ExpressionSymbol
    {
      get { return 'Q'; }
    }

    void Parse(string condition)
    {
      uint valueAsInt;
      string conditionBody = GetExperessionBody(condition);
      if (string.IsNullOrEmpty(conditionBody))
      {
        return;
      }
      // With a body of "3" only the first part exists and EndQuantity stays null; parts after the
      // second are ignored, and a negative or non-numeric part throws.
      string[] quantityArray = conditionBody.Split(new char[] { ',' });
      if (quantityArray.Length != 0 && !string.IsNullOrEmpty(quantityArray[0]))
      {
        if (!uint.TryParse(quantityArray[0], out valueAsInt))
        {
          throw new MPDiscountException(CultureStrings.QuantityValueCorrupt);
        }
        beginQuantity = valueAsInt;
      }
      if (quantityArray.Length > 1 && !string.IsNullOrEmpty(quantityArray[1]))
      {
        if (!uint.TryParse(quantityArray[1], out valueAsInt))
        {
          throw new MPDiscountException(CultureStrings.QuantityValueCorrupt);
        }
        endQuantity = valueAsInt;
      }
    }

  }
}
