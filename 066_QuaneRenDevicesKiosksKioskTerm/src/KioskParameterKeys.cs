namespace QuaneRen.Devices.Kiosks.KioskTerm
{
	/// <summary>
	/// Перечисление параметров драйвера
	/// </summary>
	enum KioskParameterKeys
	{
		/// <summary>
		/// The numeric value is used as an index into the parameter array.
		/// </summary>
		DeviceNumList,
	}
}
