/*
 * A label-printing scale holding named directories, listed by NomDirsList and ReportDirsList. A
 * directory can be read as a DataTable, written one DataRow at a time, tested with HasDir or
 * cleared, and the device raises ScaleMessage events.
 */
using System.Data;

using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Scales
{
	public delegate void ScaleMessageEventHandler(object sender, ScaleMessageArgs args);

	public interface ILabelPrintScale : IDevice
	{
		event ScaleMessageEventHandler ScaleMessage;
		
		string[] NomDirsList { get; }
		string[] ReportDirsList { get; }

		void WriteDir(DataRow record);
		DataTable ReadDir(string dirName);

		bool HasDir(string dirName);
		void ClearAllDirs();
		void ClearReports();
		void ClearDir(string dirName);
	}
}
