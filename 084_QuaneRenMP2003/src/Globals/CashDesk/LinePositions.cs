namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Line of a two-line customer display.
    /// </summary>
    public enum LinePositions
    {
        Up = 0,
        Down = 1
    }
}
