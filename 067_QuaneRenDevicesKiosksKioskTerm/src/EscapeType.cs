/*
 * Escape types numbered from 0: PromoEnd, then DisplayClear, then Pause.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum EscapeType {
		PromoEnd = 0,
		DisplayClear,
		Pause
	}
}
