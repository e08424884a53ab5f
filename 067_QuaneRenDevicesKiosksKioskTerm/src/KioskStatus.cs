/*
 * Kiosk power status with explicit values, Off = 0 and On = 1.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum KioskStatus {
		Off = 0, On = 1
	}
}
