/*
 * Three action codes numbered 1 to 3; the default value 0 matches none.
 */
namespace QuaneRen.MP2003.Globals {
	public enum SyncActionType {
		srvUpdateSAreaFinished=1,
		srvRecoveryMiddleFinished=2,
		srvRecoveryRootFinished=3
	}
}
