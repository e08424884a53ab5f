using System;
using System.IO;
using System.Text;
using System.Xml;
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

		[Fact]
		public void IniFileKeepsAWriteToAnEmptyKeyAndGivesBackAnXmlDefault()
		{
			XmlIniFile ini = new XmlIniFile(new MemoryStream(Encoding.UTF8.GetBytes("<root><Folder /></root>")));
			ini.WriteString("Folder", "/opt/shop");
			MemoryStream saved = new MemoryStream();
			ini.UpdateFile(saved);
			saved.Position = 0;
			Assert.Equal("/opt/shop", new XmlIniFile(saved).ReadString("Folder", ""));

			XmlDocument layout = new XmlDocument();
			layout.LoadXml("<grid width=\"3\" />");
			Assert.Equal("<grid width=\"3\" />", ((XmlDocument)ini.ReadXml("Layout", layout)).OuterXml);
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
