// Test helper of tests/082_MobileWebSteward and tests/025_ClientFormsWebEditor (built with the tests only): WebGate as programs/WebGate starts it, in a
// process of its own, on the database named by the arguments. The licences stay as the host gives them (none installed:
// denied) until the test writes "allow" on the standard input; then they are granted as the licence manager would,
// as tests/120 does in its fresh start. "stop" ends it.
using System;
using System.Collections;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Host;

namespace QuaneRen.Tests.StewardGate
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-stewardgate-" + Guid.NewGuid().ToString("N") + ".xml"));
			Hashtable dbParams = new Hashtable();
			foreach (string arg in args)
			{
				int eq = arg.IndexOf('=');
				dbParams[arg.Substring(0, eq)] = arg.Substring(eq + 1);
				FileSettings.SetParameter(arg.Substring(0, eq), arg.Substring(eq + 1));
			}
			WebGateHost host = WebGateHost.Start(dbParams);
			Console.WriteLine("WebGate listens on port {0}", host.Port);
			string line;
			while ((line = Console.ReadLine()) != null && line != "stop")
			{
				if (line == "allow")
				{
					foreach (IWebGatePlugin plugin in host.Plugins)
						if (plugin.LicConsumer != null)
							plugin.LicConsumer.AllowAll();
					Console.WriteLine("allowed");
				}
			}
			host.Stop();
			return 0;
		}
	}
}
