/*
 * Models a discount condition keyed on a receipt number, kept in text form as "R(n)" with n
 * possibly empty. The internal constructor runs Parse on that text, and DBData writes the number
 * back in the same shape. CreateInstance rejects text that does not start with 'R' before any
 * parsing happens.
 */
using System.Linq;
using System.Text;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.Conditions;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
  public class RandomCondition : ExpressionObject
  {
    /// <summary>
    /// Null when the body is empty; the type is signed, so a body such as "-1" parses.
    /// </summary>
    int? receiptNumber = null;

    internal RandomCondition(string condition)
    {
      Parse(condition);
    }

    public RandomCondition()
      :base()
    {
    }

    public override string Name
    {
      get
      {
        return CultureStrings.RandomConditionName;
      }
    }

    public int? ReceiptNumber
    {
      get
      {
        return receiptNumber;
      }
      set
      {
        this.receiptNumber = value;
      }
    }

    public override string DBData
    {
      get
      {
        StringBuilder DBData = new StringBuilder();
        DBData.Append(this.ExpressionSymbol);
        DBData.Append('(');
        // An unset number gives "R()".
        DBData.Append(!this.ReceiptNumber.HasValue ? string.Empty : this.ReceiptNumber.Value.ToString());
        DBData.Append(')');
        return DBData.ToString();
      }
    }

    void Parse(string condition)
    {
      string conditionBody = GetExperessionBody(condition);
      if (string.IsNullOrEmpty(conditionBody))
      {
        return;
      }
      int _receiptNumber;
      // The whole body must be one int: a body of "12" gives 12, while "1,2" or plain text throws.
      if (!int.TryParse(conditionBody, out _receiptNumber))
      {
        throw new MPDiscountException(CultureStrings.RandomValueCorrupt);
      }
      receiptNumber = _receiptNumber;
    }

    protected internal override ExpressionObject CreateInstance(string expression)
    {
      if (string.IsNullOrEmpty(expression) || expression[0] != ExpressionSymbol)
      {
        throw new MPDiscountException(CultureStrings.CorruptDiscConditionExpression);
      }
      return new RandomCondition(expression);
    }

    protected internal override char ExpressionSymbol
    {
      get { return 'R'; }
    }
  }
}
