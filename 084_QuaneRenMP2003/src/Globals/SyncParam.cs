/*
 * Sync settings made of an int maxDBConn and a bool useSyncStat.
 */
namespace QuaneRen.MP2003.Globals {
	public struct SyncParam {
		public	int	maxDBConn;
		public	bool useSyncStat;
	}
}
