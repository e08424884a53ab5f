using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace QuaneRen.Tests.Globals
{
	/// <summary>
	/// Runs a static method in a new process (tests/FreshStart), as a new start of the program would: Log and
	/// FileSettings keep their state in statics that are set up once per start.
	/// </summary>
	internal static class FreshStart
	{
		public static object Run(string baseDir, CrossAppDomainDelegate callback, object argument)
		{
			string host = Path.Combine(baseDir, "FreshStartHost.exe");
			if (!File.Exists(host))
				File.Copy(Path.Combine(Firebird.FirebirdTestDb.RepoRoot, "tests/FreshStart/bin/Debug/FreshStartHost.exe"), host);
			string files = Path.Combine(Path.GetTempPath(), "quanerenstart-" + Guid.NewGuid().ToString("N"));
			BinaryFormatter formatter = new BinaryFormatter();
			using (FileStream output = File.Create(files + ".argument"))
				formatter.Serialize(output, argument ?? DBNull.Value);
			ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("--debug \"{0}\" \"{1}\" {2} \"{3}.argument\" \"{3}.result\"",
				host, Path.Combine(baseDir, Path.GetFileName(callback.Method.Module.FullyQualifiedName)), callback.Method.MetadataToken, files));
			psi.UseShellExecute = false;
			psi.WorkingDirectory = baseDir;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			StringBuilder errors = new StringBuilder();
			using (Process process = Process.Start(psi))
			{
				process.OutputDataReceived += delegate { };
				process.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e) { lock (errors) errors.AppendLine(e.Data); };
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				// the result counts once written: a start that hangs or fails on its way out is stopped
				if (!process.WaitForExit(900000))
					process.Kill();
				process.WaitForExit();
			}
			try
			{
				if (!File.Exists(files + ".result"))
					throw new Exception("the fresh start failed: " + errors);
				using (FileStream input = File.OpenRead(files + ".result"))
				{
					object result = formatter.Deserialize(input);
					return result is DBNull ? null : result;
				}
			}
			finally
			{
				File.Delete(files + ".argument");
				File.Delete(files + ".result");
			}
		}

		/// <summary>
		/// A base folder of its own (a copy of the test output), so that files read from the
		/// base folder, such as asmSettings.xml, belong to one test only. The test output holds
		/// DocManager's terminal driver; with another program's name, the copy takes all its files (programs,
		/// scripts), and that program's driver, from its own folder, stands beside the library in its place.
		/// </summary>
		public static string CopyOfBaseFolder(string program = null)
		{
			const string drivers = "QuaneRen.MP2003.MobileDataServer.Devices.Drivers.*.dll";
			string dir = Path.Combine(Path.GetTempPath(), "quanerentest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, program == null ? "*.dll" : "*"))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			if (program != null)
			{
				foreach (string file in Directory.GetFiles(dir, drivers))
					File.Delete(file);
				foreach (string file in Directory.GetFiles(Path.Combine(Firebird.FirebirdTestDb.RepoRoot, "programs/" + program + "/bin/Debug"), drivers))
					File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			}
			return dir;
		}

		public static object Argument
		{
			get { return AppDomain.CurrentDomain.GetData("argument"); }
		}

		public static object Result
		{
			set { AppDomain.CurrentDomain.SetData("result", value); }
		}
	}
}
