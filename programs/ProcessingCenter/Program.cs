// Start of the processing center: the host that calls ProcessingServer.Instance.Start is not in
// the sources. Reads the settings file (first argument, ProcessingCenter.xml beside the program by
// default) into FileSettings (the database keys MPBaseMediator opens) and SettingsContainer, starts
// the server and stops it on Enter, SIGINT or SIGTERM.
using System;
using System.IO;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.ProcessingCenter.Settings;

namespace QuaneRen.MP2003.ProcessingCenter
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			string settingsFile = args.Length > 0 ? Path.GetFullPath(args[0])
				: Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProcessingCenter.xml");
			FileSettings.Init(settingsFile);
			SettingsContainer settings = LoadSettings();

			ProcessingServer.Instance.ProcessingInfo += delegate(object sender, ProcessingInfoEventArgs e)
			{
				Console.WriteLine("{0}: {1}", e.ServiceType, e.Message);
			};
			ProcessingServer.Instance.Start(settings);
			Console.WriteLine("Processing center ({0}) listens on port {1}", settings.CommonSettings.RootFlag ? "root" : "branch",
				settings.SynchronizationSettings.Port);

			ManualResetEvent stop = new ManualResetEvent(false);
			Thread signals = new Thread(delegate()
			{
				UnixSignal.WaitAny(new UnixSignal[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
				stop.Set();
			});
			signals.IsBackground = true;
			signals.Start();
			Thread input = new Thread(delegate()
			{
				// Without a console (stdin closed) only a signal stops the program.
				if (Console.ReadLine() != null)
					stop.Set();
			});
			input.IsBackground = true;
			input.Start();

			stop.WaitOne();
			ProcessingServer.Instance.Stop();
			Console.WriteLine("Processing center stopped");
			return 0;
		}

		private static SettingsContainer LoadSettings()
		{
			SettingsContainer settings = new SettingsContainer();
			settings.CommonSettings.RootFlag = FileSettings.GetInt("RootFlag", 1) != 0;
			settings.CommonSettings.SystemId = FileSettings.GetInt("SystemId", 1);
			settings.CommonSettings.SystemName = FileSettings.GetString("SystemName", Environment.MachineName);

			SynchronizationSettings sync = settings.SynchronizationSettings;
			sync.Port = FileSettings.GetInt("Port");
			sync.ThreadPoolSize = FileSettings.GetInt("ThreadPoolSize", 4);
			sync.AccountSynchronizationPacketRecordsLimit = FileSettings.GetInt("AccountSynchronizationPacketRecordsLimit", 1000);
			sync.AccountSynchronizationThreadPoolSize = FileSettings.GetInt("AccountSynchronizationThreadPoolSize", 2);
			sync.AccountSynchronizationFrequency = FileSettings.GetInt("AccountSynchronizationFrequency", 5000);
			sync.RootSyncThreadsCount = FileSettings.GetInt("RootSyncThreadsCount", 1);
			sync.AccountRootSyncMaxPacketsCount = FileSettings.GetInt("AccountRootSyncMaxPacketsCount", 10);
			sync.AccountSynchronizationDocumentCleanerLaunchTime = TimeSpan.Parse(FileSettings.GetString("AccountSynchronizationDocumentCleanerLaunchTime", "03:00"));
			sync.AccountSynchronizationDocumentLifeLimitDays = FileSettings.GetInt("AccountSynchronizationDocumentLifeLimitDays", 30);
			sync.RequestProcessingDirPacketLimit = FileSettings.GetInt("RequestProcessingDirPacketLimit", 10);
			sync.RequestProcessingPacketRecordsLimit = FileSettings.GetInt("RequestProcessingPacketRecordsLimit", 1000);
			sync.RequestProcessingFrequency = FileSettings.GetInt("RequestProcessingFrequency", 60000);

			// The root's archive database; by default the processing database itself.
			DbParam archive = settings.DbSettings.ArchiveDbParam;
			archive.DBType = (DBType)Enum.Parse(typeof(DBType), FileSettings.GetString("archive.dbType", FileSettings.GetString(DBConst.dbType)), true);
			archive.ServerLocation = FileSettings.GetString("archive.srvLocation", FileSettings.GetString(DBConst.srvLocation, ""));
			archive.DBName = FileSettings.GetString("archive.dbName", FileSettings.GetString(DBConst.dbName, ""));
			archive.Login = FileSettings.GetString("archive.login", FileSettings.GetString(DBConst.login, ""));
			archive.Password = FileSettings.GetString("archive.psw", FileSettings.GetString(DBConst.psw, ""));

			DeliverySettings delivery = settings.DeliverySettings;
			delivery.AccountServerAddress = FileSettings.GetString("AccountServerAddress", "");
			delivery.AccountServerPacketsLimit = FileSettings.GetInt("AccountServerPacketsLimit", 1000);
			delivery.AccountServerSynchronizationPeriod = FileSettings.GetInt("AccountServerSynchronizationPeriod", 5000);
			delivery.AccoutServerTimeout = FileSettings.GetInt("AccountServerTimeout", 30000);
			return settings;
		}
	}
}
