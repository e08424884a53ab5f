/*
 * Command codes numbered upward from Nop = 1, with GroupMode at 30; PrintSetup is pinned to 32, so
 * 31 has no name.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum CommandCode {
		Nop = 1,

		ReqVer,
		Ver,

		Label,
		Goods,

		ReqSum,
		Summ,
		ResSum,

		Ack,
		Nak,

		ReadSetup,
		SendSetup,
		WriteSetup,

		ReadPromo,
		SendPromo,
		WritePromo,

		Reset,
		On,
		Off,

		ReqStatus,
		Status,

		DispSum,

		KioskReqSum,

		ReadTimeout,
		SendTimeout,
		WriteTimeout,

		SetMode,
		ReadMode,
		SendMode,

		/// <summary>
		/// Adding a member above this line shifts every later value up to the explicit 32.
		/// </summary>
		GroupMode,

		PrintSetup = 32,
		PrintSetupAdd,
		PrintData
	}
}
