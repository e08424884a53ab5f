/*
 * Numbers the driver's message texts from 1 to 31, and MiraStrings looks each text up by that
 * number, so reordering or inserting members changes which text is shown.
 */
namespace QuaneRen.Devices.Scales.Mira
{
	internal enum Message
	{
		PortTypeCorrupt = 1,
		NotConnect,
		PortDataCorrupt,
		PacketNotRecived,
		DeviceNotOpened,
		PacketNotCorrect,
		FileNotCreated,
		NotFreeRecord,
		FileCorrupt,
		RecordNotFound,
		KeyCorrupt,
		RecordDublicate,
		InParameterCorrupt,
		GeneralError,
		UnexpectedCommand,
		Unrealizable,
		UnnownStatus,
		DirNotSupported,
		UnownVersion,
		ScaleNumber,
		ArtIdToMuch,
		PriceToMuch,
		TareIdToMuch,
		ShelfLifeToMuch,
		ETxtIdToMuch,
		TareWeigthToMuch,
		FixedKeyIdToMuch,
		OperatorIdToMuch,
		CorruptResponse,
		Precision,
        DeviceFriendlyName
	}
}
