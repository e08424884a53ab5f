using System.Data;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.EventCenterClients
{
	public class ECCSysLogTests
	{
		[Fact]
		public void SoldReceiptIsWrittenToTheSystemLog()
		{
			// the log level of the library lets trace lines through (asmSettings.xml of the start)
			string dir = FreshStart.CopyOfBaseFolder();
			try
			{
				File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "CashDeskExample.exe"), Path.Combine(dir, "CashDeskExample.exe"));
				DataSet settings = new DataSet();
				DataTable table = settings.Tables.Add("AsmSettings");
				table.Columns.Add("AsmName", typeof(string));
				table.Columns.Add("LogLevel", typeof(int));
				table.PrimaryKey = new DataColumn[] { table.Columns["AsmName"] };
				table.Rows.Add(typeof(Log).Assembly.GetName().Name, (int)Log.MessageType.Trace);
				settings.WriteXml(Path.Combine(dir, "asmSettings.xml"), XmlWriteMode.WriteSchema);

				EventCenterSale.Run(dir + Path.DirectorySeparatorChar, 0, 0);
				Assert.Contains(" " + (int)CashDeskEvents.OpenReceipt + " ", " " + EventCenterSale.SysLogCodes);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
