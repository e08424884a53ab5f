using System;
using System.IO;

namespace QuaneRen.Tests.Globals
{
	/// <summary>
	/// Runs a static method in a new AppDomain, as a new start of the program would: Log and
	/// FileSettings keep their state in statics that are set up once per start.
	/// </summary>
	internal static class FreshStart
	{
		public static object Run(string baseDir, CrossAppDomainDelegate callback, object argument)
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = baseDir;
			AppDomain domain = AppDomain.CreateDomain("start", null, setup);
			try
			{
				domain.SetData("argument", argument);
				domain.DoCallBack(callback);
				return domain.GetData("result");
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		/// <summary>
		/// A base folder of its own (a copy of the test output), so that files read from the
		/// base folder, such as asmSettings.xml, belong to one test only.
		/// </summary>
		public static string CopyOfBaseFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "quanerentest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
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
