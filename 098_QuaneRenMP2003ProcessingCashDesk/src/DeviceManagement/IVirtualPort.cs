namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	/// <summary>
	/// Интерфейс для работы с виртуальным портом
	/// </summary>
	internal interface IVirtualPort
	{
		/// <summary>
		/// IODeviceId identifies the device behind the virtual port.
		/// </summary>
		int IODeviceId { get; }

		string MessageForVirtualPort { get; set; }

		/// <summary>
		/// Passes a message through the virtual port.
		/// </summary>
		void VirtualPort( string message );
	}
}
