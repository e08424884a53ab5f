/*
 * Four start modes numbered 1 to 4; srvNormalStart is 1, not the default 0.
 */
namespace QuaneRen.MP2003.Globals  {
	public enum SyncStartType {
		srvNormalStart=1,
		srvUpdateSArea=2,
		srvRecoveryMiddle=3,
		srvRecoveryRoot=4
	}
}
