/*
 * A data terminal that reads and writes a directory as a DataTable and raises PDTMessage events.
 */
using System;
using System.Data;

namespace QuaneRen.Devices.DataTerminals
{
	public interface IDataTerminal : IDevice
	{
		event EventHandler<PDTMessageArgs> PDTMessage;

		void ReadDir(DataTable dir);
		void WriteDir(DataTable dir);
	}
}
