using System;
using System.Collections;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.MP2003Globals
{
	/// <summary>
	/// FileSettings is initialised once per start, so each case runs in an AppDomain of its own.
	/// </summary>
	public class ConnectionParamsTests
	{
		[Fact]
		public void ConnectionIsBuiltFromTheSettingsKeys()
		{
			string result = Run(WriteCoreKeysAndLoad);
			Assert.Equal("FB|127.0.0.1|/var/lib/firebird/cash.fdb|SYSDBA|pw|cp866|", result);
		}

		[Fact]
		public void FullConnectionStringWinsOverTheKeys()
		{
			string result = Run(WriteFullConnectionAndLoad);
			Assert.Equal("MSSQL|Server=.;Database=Cash|", result);
		}

		[Fact]
		public void MissingSettingsFileIsReportedWithItsPath()
		{
			string result = Run(LoadWithoutFile);
			Assert.StartsWith("MPDbException:", result);
			Assert.EndsWith("missing.xml", result);
		}

		static void WriteCoreKeysAndLoad()
		{
			FileSettings.Init(Arg);
			FileSettings.SetParameter(DBConst.dbType, "FB");
			FileSettings.SetParameter(DBConst.srvLocation, "127.0.0.1");
			FileSettings.SetParameter(DBConst.dbName, "/var/lib/firebird/cash.fdb");
			FileSettings.SetParameter(DBConst.login, "SYSDBA");
			FileSettings.SetParameter(DBConst.psw, "pw", true);
			Report(RDMSCommon.LoadConnectionParams(), DBConst.srvLocation, DBConst.dbName, DBConst.login, DBConst.psw, DBConst.dbCodePage, DBConst.fullConnection);
		}

		static void WriteFullConnectionAndLoad()
		{
			FileSettings.Init(Arg);
			FileSettings.SetParameter(DBConst.dbType, "MSSQL");
			FileSettings.SetParameter(DBConst.fullConnection, "Server=.;Database=Cash");
			FileSettings.SetParameter(DBConst.dbName, "ignored");
			Report(RDMSCommon.LoadConnectionParams(), DBConst.fullConnection, DBConst.dbName);
		}

		static void LoadWithoutFile()
		{
			FileSettings.Init(Path.Combine(Path.GetDirectoryName(Arg), "missing.xml"));
			try
			{
				RDMSCommon.LoadConnectionParams();
				FreshStart.Result = "no exception";
			}
			catch (MPDbException ex)
			{
				FreshStart.Result = "MPDbException:" + ex.Message;
			}
		}

		static void Report(Hashtable dbInfo, params string[] keys)
		{
			string result = (string)dbInfo[DBConst.dbType] + "|";
			foreach (string key in keys)
				result += dbInfo.ContainsKey(key) ? (string)dbInfo[key] + "|" : "";
			FreshStart.Result = result;
		}

		static string Arg
		{
			get { return (string)FreshStart.Argument; }
		}

		static string Run(CrossAppDomainDelegate callback)
		{
			string dir = Path.Combine(Path.GetTempPath(), "quanerentest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				return (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, callback, Path.Combine(dir, "settings.xml"));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
