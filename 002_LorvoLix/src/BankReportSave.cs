/*
 * Writes report text to a file, replacing its contents, and reads it back whole.
 */
using System.IO;

namespace LorvoLix
{
	public static class BankReportSave
	{
		public static void SaveReport(string check, string filePath)
		{
			File.WriteAllText(filePath, check);
		}

		public static string LoadReport(string filePath)
		{
			return File.ReadAllText(filePath);
		}
	}
}
