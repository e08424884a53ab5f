/*
 * Promo data kinds: Escape is 1 and Message is 2.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum PromoDataType {
		Escape = 1,
		Message
	}
}
