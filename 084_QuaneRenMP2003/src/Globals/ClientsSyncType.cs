/*
 * Sync modes numbered 1 and 2, so the default value 0 matches neither.
 */
namespace QuaneRen.MP2003.Globals	{	
	public enum ClientsSyncType {
		scOnline=1,
		scSchedule=2
	}
}
