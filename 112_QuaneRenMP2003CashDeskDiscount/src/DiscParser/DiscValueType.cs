/*
 * Lists the kinds of discount value the parser can assign.
 */
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
  /// <summary>
  /// Типы скидок
  /// </summary>
  public enum DiscValueType
  {
    Money,
    Percent,
    PrcLevel,
    AbsSumma,
    SalePermit,
    Price,
    BonusAbsSumma,
    BonusPercent
  }
}
