using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Tests.Firebird;

namespace QuaneRen.Tests.MobileDataServer
{
	/// <summary>
	/// The MobileDataServer program (stubs/MobileDataServer) run as README says, on a fresh Firebird
	/// database, with the services its settings file names; killed on Dispose.
	/// </summary>
	internal sealed class MdsProgram : IDisposable
	{
		public readonly Hashtable DbParams;
		public readonly int RemotingPort;
		private readonly ProcessStartInfo startInfo;
		private Process process;
		private readonly StringBuilder output = new StringBuilder();

		/// <param name="dataScripts">data run after the schema (paths from the repository root)</param>
		public MdsProgram(string dbName, int remotingPort, int terminalPort, string services, params string[] dataScripts)
		{
			string dbPath = FirebirdTestDb.Create(dbName, dataScripts);
			DbParams = FirebirdTestDb.Params(dbPath);
			RemotingPort = remotingPort;
			string dir = Path.Combine(Path.GetTempPath(), "quaneren-mds-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Hashtable db = DbParams;
			StringBuilder xml = new StringBuilder("<SettingsDataset xmlns=\"http://tempuri.org/SettingsDataset.xsd\">");
			foreach (string[] p in new string[][] {
				new string[] { DBConst.dbType, (string)db[DBConst.dbType] }, new string[] { DBConst.srvLocation, (string)db[DBConst.srvLocation] },
				new string[] { DBConst.dbName, dbPath }, new string[] { DBConst.login, (string)db[DBConst.login] },
				new string[] { DBConst.psw, (string)db[DBConst.psw] }, new string[] { "remotingPort", remotingPort.ToString() },
				new string[] { "services", services } })
				xml.AppendFormat("<Settings><Parameter>{0}</Parameter><Value>{1}</Value><Crypt>false</Crypt></Settings>", p[0], p[1]);
			File.WriteAllText(Path.Combine(dir, "MobileDataServer.xml"), xml.Append("</SettingsDataset>").ToString());

			ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"",
				Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobileDataServer.exe"), terminalPort,
				Path.Combine(dir, "MobileDataServer.sdf"), Path.Combine(dir, "MobileDataServer.xml")));
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			startInfo = psi;

			if (ChannelServices.GetChannel("tcp") == null)
				ChannelServices.RegisterChannel(new TcpClientChannel(), false);
		}

		/// <summary>
		/// Starts the program on the database as it is now.
		/// </summary>
		public void Start()
		{
			process = Process.Start(startInfo);
			process.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
			process.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
		}

		/// <summary>
		/// Waits until the program has written the text (or has ended), and returns what it wrote.
		/// </summary>
		public string WaitFor(string text)
		{
			for (int i = 0; i < 600 && !Output.Contains(text) && !process.HasExited; i++)
				Thread.Sleep(100);
			return Output;
		}

		public string Output
		{
			get { lock (output) return output.ToString(); }
		}

		public string Url(string service)
		{
			return string.Format("tcp://127.0.0.1:{0}/{1}", RemotingPort, service);
		}

		public void Dispose()
		{
			if (process != null && !process.HasExited)
				process.Kill();
			if (process != null)
				process.WaitForExit();
			new MPBaseMediator().DeleteDatabase(DbParams);
		}
	}
}
