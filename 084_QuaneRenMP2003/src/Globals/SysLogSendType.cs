/*
 * Four modes numbered implicitly 0 to 3, so SendNothing is the default.
 */
namespace QuaneRen.MP2003.Globals	{
	public enum SysLogSendType {
		SendNothing,
		SendCashDeskData,
		SendAllData,
		Server
	}
}
