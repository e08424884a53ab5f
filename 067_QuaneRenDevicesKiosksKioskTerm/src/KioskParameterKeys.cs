/*
 * Keys for kiosk parameters, using default numbering from 0 (PromoText) to PrintSetupText.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum KioskParameterKeys {
		PromoText,
		ServerWaitTimeout,
		ReconnectTimeout,
		PromoStartShowTimeout,
		PingTimeout,
		BasketMode,
		PrintSetupText
	}
}
