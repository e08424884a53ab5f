using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using QuaneRen.Globals;
using Xunit;

namespace QuaneRen.Tests.Globals
{
	public class LogTests
	{
		[Fact]
		public void LevelFromAsmSettingsFiltersTheCallingAssemblysMessages()
		{
			string dir = FreshStart.CopyOfBaseFolder();
			try
			{
				// This test assembly may write errors only.
				DataSet settings = new DataSet("AsmSettingsDataset");
				DataTable table = settings.Tables.Add("AsmSettings");
				table.Columns.Add("AsmName", typeof(string));
				table.Columns.Add("LogLevel", typeof(int));
				table.PrimaryKey = new DataColumn[] { table.Columns["AsmName"] };
				table.Rows.Add(typeof(LogTests).Assembly.GetName().Name, (int)Log.MessageType.Error);
				settings.WriteXml(Path.Combine(dir, "asmSettings.xml"), XmlWriteMode.WriteSchema);

				string written = (string)FreshStart.Run(dir + Path.DirectorySeparatorChar, WriteMessages, null);
				Assert.Equal("10:disk full|100:receipts 12", written);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void LogNamedWithoutAFolderGoesOnAfterItsSplit()
		{
			string name = "splitlog" + Guid.NewGuid().ToString("N");
			try
			{
				FileLog log = new FileLog(name, 1000);
				log.Write(Log.MessageType.Error, "M", "f.cs", 1, new string('x', 1200), typeof(LogTests).Assembly, null);
				log.Write(Log.MessageType.Error, "M", "f.cs", 2, "after the split", typeof(LogTests).Assembly, null);
				log.Close();
				Assert.Contains("after the split", File.ReadAllText(name + ".log"));
				Assert.Single(Directory.GetFiles(".", name + "_*.log"));
			}
			finally
			{
				foreach (string file in Directory.GetFiles(".", name + "*.log"))
					File.Delete(file);
			}
		}

		static void WriteMessages()
		{
			MemoryLog memory = new MemoryLog(10);
			Log.ClearWritersList();
			Log.AddWriterToList(memory);
			Log.Write("printer warming up", Log.MessageType.Warning);
			Log.Write("disk full", Log.MessageType.Error);
			Log.Write("receipts 12", Log.MessageType.StatInfo, null);
			Log.Write("debug detail", Log.MessageType.Debug);
			List<string> lines = new List<string>();
			foreach (LogItem item in memory.LogItems)
				lines.Add((int)item.MessageType + ":" + item.Message);
			FreshStart.Result = string.Join("|", lines.ToArray());
		}
	}
}
