namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
  /// <summary>
  /// Логические операторы
  /// </summary>
  public enum LogicalOperators
  {
    /// <summary>
    /// ИЛИ
    /// </summary>
    OR,
    /// <summary>
    /// И
    /// </summary>
    AND
  }
}
