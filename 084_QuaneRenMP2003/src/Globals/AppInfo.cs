using System;
using System.IO;
using System.Reflection;
using QuaneRen.Globals.VersionChecker;

namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Name, trademark and version texts of the running program.
	/// </summary>
	public static class AppInfo
	{
		public static string CaptionTrademark
		{
			get { return CultureStrings.Trademark; }
		}

		/// <summary>
		/// Name of the program of the given system type.
		/// </summary>
		public static string GetAppName(SystemType systemType)
		{
			switch (systemType)
			{
				case SystemType.docManager:
					return CultureStrings.AppNameDocManager;
				default:
					return systemType.ToString();
			}
		}

		/// <summary>
		/// Version and build of the program, and the hot-fix text of the version file that the
		/// version checker keeps beside it (empty when there is none).
		/// </summary>
		public static void GetHotFixInfo(out string version, out string build, out string specification)
		{
			Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			Version ver = assembly.GetName().Version;
			version = ver.ToString(2);
			build = ver.ToString();
			specification = string.Empty;
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string path = Path.Combine(folder, VersionChecker.DefaultWin32FileName);
			if (!File.Exists(path))
				return;
			using (FileStream stream = File.OpenRead(path))
			{
				HotFixInfo info = new VersionChecker(stream).GetBuildData(folder);
				if (info.VersionData.Length > 0)
					version = info.VersionData;
				specification = info.HotFixData;
			}
		}
	}
}
