namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// Keys for the stored receipt counters. The values start at 0, so the default value is
    /// LastSRecNum.
    /// </summary>
    public enum CashReqKey
	{
		LastSRecNum = 0,
		LastSalesNum = 1,
		key_SalesRecNum = 2,
		XReport = 3,
		ZReport = 4
	}
}
