/*
 * Label data kinds numbered 1 to 4, from Weight to NotFound.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum LabelDataType {
		Weight = 1,
		One,
		Discount,
		NotFound
	}
}
