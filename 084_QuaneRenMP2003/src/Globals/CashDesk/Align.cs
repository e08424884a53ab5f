namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Implicit values: Left is 0, Right 1, Center 2, so default(Align) is Left.
    /// </summary>
    public enum Align
    {
        Left,
        Right,
        Center
    }
}
