/*
 * Error codes numbered 1 to 4, from UnknownCommand to UnknownError.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	enum ErrorCode {
		UnknownCommand = 1,
		InvalidData,
		DeviceIsBusy,
		UnknownError
	}
}
