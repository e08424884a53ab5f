/*
 * Basket modes: KioskMode is set to 1, so ServerMode is 2.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum BasketMode {
		KioskMode = 1,
		ServerMode
	}
}
