namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Тип периода
    /// </summary>
    public enum PeriodType
    {
        /// <summary>
        /// Explicit values keep stored numbers stable; don't renumber them.
        /// </summary>
        Day = 0,
        Week = 1,
        Month = 2
    }
}
