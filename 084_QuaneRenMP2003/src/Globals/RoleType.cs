/*
 * Role numbers run from 1 to 22 with 8 skipped. DataServer and CashDesk are aliases equal to 1 and
 * 2, so Enum.ToString on those values may return either name.
 */
namespace QuaneRen.MP2003.Globals {
	public enum RoleType {
		dataServer=1,
		cashDesk=2,
		scaleManager=3,
		dataPump=4,
		dataSync=5,
		sAreaMgrDataPump=6,
		pdtServer=7,
		scaleSyncManager=9,
		pdtService=10,
		processingServer=11,
		TSServer = 12,
		SAMRequestService = 13,
		WebServer = 14,
        RemoteInputDeviceServer = 15,
		SalesServer = 16,
		Head = 17,
		Local = 18,
		Server = 19,
		TSD = 20,
		MonitoringOnlyServer = 21,
		CashServer = 22,
		// Names the callers use for the roles above (same numbers).
		DataServer = dataServer,
		CashDesk = cashDesk
	}
}
