namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Sync state of a client of the data server.
	/// </summary>
	public enum MPSyncStatus
	{
	}
}
