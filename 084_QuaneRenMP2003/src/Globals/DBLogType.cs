namespace QuaneRen.MP2003.Globals	{
	/// <summary>
	/// Chooses which log table a write goes to; values start at 1.
	/// </summary>
	public enum DBLogType	{
		SysLog=1,
		ClntActivity=2,
		ClntSyncActivity=3,
		// Names the callers use for the members above (same numbers).
		MPLog = SysLog
	}
}
