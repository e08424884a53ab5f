/*
 * System kinds numbered 0 to 20, with Unknown as 0 and therefore the default. The aliases below
 * share numbers, so CashDesk, Cashdesk, stCashdesk, CASH and the others all parse to 2, and
 * ToString on 2 may return any of those names.
 */
namespace QuaneRen.MP2003.Globals {
	public enum SystemType {
		Unknown=0,
		dataServer=1,
		cashDesk=2,
		scaleManager=3,
		salesArea=4,
		PDTServer=5,
		reportBuilder=6,
		docManager=7,
		PDTProxyServer=8,
		mobileDocManager=9,
		processingServer=10,
		managementConsole=11,
		TSServer = 12,
		pCashDesk=13,
		printServer=14,
		SAMRequestService = 15,
		WebServer = 16,
		RemoteInputDeviceServer = 17,
		HeadOffice = 18,
		Kiosk = 19,
		SelfService = 20,
		// Names the callers use for the kinds above (same numbers).
		DataServer = dataServer,
		CashDesk = cashDesk,
		Cashdesk = cashDesk,
		stCashdesk = cashDesk,
		CASH = cashDesk,
		CashDeskWork = cashDesk,
		CashDeskLocal = cashDesk,
		SAManager = salesArea,
		ProcessingCashDesk = pCashDesk
	}
}
