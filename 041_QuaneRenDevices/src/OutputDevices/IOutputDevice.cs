/*
 * A text display device that sets a default message or shows one, as a single string, on a given
 * row or as an array of lines, and can be cleared; it reports RowCount and RowLength.
 */
namespace QuaneRen.Devices.OutputDevices
{
	#region interface IOutputDevice

	public interface IOutputDevice : IDevice
	{
		void SetDefaultMessage(string message);
		void SetDefaultMessage(string message, int row);
		void SetDefaultMessage(string[] messages);
		
		void ShowMessage(string message);
		void ShowMessage(string message, int row);
		void ShowMessage(string[] messages);
		
		void Clear();

		int RowCount { get; }
		int RowLength { get; }
	}

	#endregion

}
