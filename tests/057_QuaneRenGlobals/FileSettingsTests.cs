using System;
using System.IO;
using QuaneRen.Globals;
using Xunit;

namespace QuaneRen.Tests.Globals
{
	public class FileSettingsTests
	{
		[Fact]
		public void CryptFlaggedValueIsStoredEncryptedAndReadBackOnNextStart()
		{
			string path = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, WriteSettings, path);

				string fileText = File.ReadAllText(path);
				Assert.DoesNotContain("masterkey", fileText);
				Assert.Contains("3050", fileText);

				string read = (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, ReadSettings, path);
				Assert.Equal("masterkey|3050|Нет параметра с таким именем", read);
			}
			finally
			{
				File.Delete(path);
			}
		}

		static void WriteSettings()
		{
			FileSettings.Init((string)FreshStart.Argument);
			FileSettings.SetParameter("DBPassword", "masterkey", true, "database password");
			FileSettings.SetParameter("Port", 3050);
		}

		static void ReadSettings()
		{
			FileSettings.Init((string)FreshStart.Argument);
			string missing = "";
			try
			{
				FileSettings.GetString("NoSuchParameter");
			}
			catch (SettingsException ex)
			{
				missing = ex.Message;
			}
			FreshStart.Result = FileSettings.GetString("DBPassword") + "|" + FileSettings.GetInt("Port") + "|" + missing;
		}
	}
}
