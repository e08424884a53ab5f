/*
 * Declares the enumerations and format strings shared by the discount parser and its condition
 * nodes.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
  /// <summary>
  /// Определение дат действия скидки.
  /// </summary>
  public enum DiscDateType
  {
    /// <summary>
    /// Интервал.
    /// </summary>
    Period,
    /// <summary>
    /// По дням недели.
    /// </summary>
    DaysOfWeek
  }
}

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode
{
  public enum StringDataConditionTag
  {
    BarcExtData,
    DateNow,
    /// <summary>
    /// Date is an alias with the same value as DateNow, so the two names compare equal.
    /// </summary>
    Date = DateNow
  }

  public enum ArticleSubSetType
  {
    Article,
    Group
  }

  public enum ArticleSetType
  {
    Full,
    Partial
  }
}

namespace QuaneRen.MP2003.CashDesk.Discount
{
  public struct DiscountFormats
  {
    /// <summary>
    /// Time without separators, so 14:05:09 becomes "140509".
    /// </summary>
    public const string Time = "HHmmss";
    public const string TimeNotSecond = "HHmm";
    public const string Date = "yyyyMMdd";
  }
}
