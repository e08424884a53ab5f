/*
 * Six command codes numbered 1 to 6; zero matches none of them.
 */
namespace QuaneRen.MP2003.Globals {
	public enum SyncCommands {
		cmdPumpUploadType=1,
		cmdSyncSetBlock=2,
		cmdSyncScale=3,
		cmdSyncClients=4,
		cmdLicNumConnections=5,
		cmdLicInfoList=6
	}
}
