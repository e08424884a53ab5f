namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// How the cashier enters an extra receipt value: free text or a choice from a list of values.
    /// </summary>
    public enum SalesExtParameterDataType
    {
        String = 0,
        Array = 1
    }
}
