using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.MobileDataServer.Service.ReportMailer;
using QuaneRen.Tests.Globals;
using QuaneRen.Tests.MobileDataServer;
using Xunit;

namespace QuaneRen.Tests.ReportMailer
{
	public class ReportMailerTests
	{
		private const string ServiceID = "43CD86C9-27B8-4da7-B683-F093F2DDF911";
		private const int SinkPort = 5149;

		/// <summary>
		/// Two daily mailing tasks two minutes ahead (the scheduler looks once a minute), one of them with a report file that is not
		/// there. The MobileDataServer starts the mailer and its licence check refuses the two
		/// licences (no licence is installed); behind the check, with the licences allowed, the
		/// scheduler mails the rendered report to the local sink and logs the task of the missing file.
		/// </summary>
		[Fact]
		public void ScheduledReportIsMailedToTheSink()
		{
			string mailDir = Path.Combine(Path.GetTempPath(), "quaneren-mail-" + Guid.NewGuid().ToString("N"));
			using (MdsProgram mds = new MdsProgram("mds_mail", 5146, 5147, ServiceID))
			using (Process sink = StartSink(mailDir))
			try
			{
				SaveSettings(mds.DbParams, DateTime.Now.AddMinutes(2));
				mds.Start();
				Assert.Contains("item 8: 2 needed, 0 licensed", mds.WaitFor("licences refused"));

				string[] run = (string[])FreshStart.Run(FreshStart.CopyOfBaseFolder(), MailBehindTheLicenceCheck, new object[] { mds.DbParams, mailDir });
				Assert.Contains("Daily report of Shop 1", run[0]);
				// the task of the missing file is logged with its number and the reason
				Assert.Contains("Ошибка при отправлении писем по заданию 2: Не найден файл", run[1]);
				Assert.Single(Directory.GetFiles(mailDir, "*.eml"));
			}
			finally
			{
				sink.Kill();
			}
		}

		private static void MailBehindTheLicenceCheck()
		{
			object[] argument = (object[])FreshStart.Argument;
			Hashtable db = (Hashtable)argument[0];
			string mailDir = (string)argument[1];
			FileSettings.Init(Path.Combine(mailDir, "settings.xml"));
			foreach (DictionaryEntry entry in db)
				FileSettings.SetParameter((string)entry.Key, (string)entry.Value);

			MemoryLog log = new MemoryLog(100);
			Log.AddWriterToList(log);
			IMDSServiceProvider provider = new ServiceProvider();
			provider.RunableService.Start();
			provider.LicConsumer.AllowAll();
			try
			{
				for (int i = 0; i < 2400 && Directory.GetFiles(mailDir, "*.eml").Length == 0; i++)
					Thread.Sleep(100);
				Thread.Sleep(2000);
			}
			finally
			{
				provider.RunableService.Stop();
			}
			string[] mails = Directory.GetFiles(mailDir, "*.eml");
			string errors = "";
			foreach (LogItem item in log.LogItems)
				errors += item.Message + "\n";
			FreshStart.Result = new string[] { mails.Length == 0 ? "" : Body(File.ReadAllText(mails[0])), errors };
		}

		/// <summary>
		/// The message body as text: the sink keeps it as sent, base64 when the client encoded it so.
		/// </summary>
		private static string Body(string eml)
		{
			string body = eml.Substring(eml.IndexOf("\r\n\r\n") + 4);
			try
			{
				return Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\r\n", "")));
			}
			catch (FormatException)
			{
				return body;
			}
		}

		private static Process StartSink(string mailDir)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"",
				Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmtpSink.exe"), SinkPort, mailDir));
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process sink = Process.Start(psi);
			sink.StandardOutput.ReadLine();
			return sink;
		}

		/// <summary>
		/// The mailer's settings row in PLUGINCFG, as its settings dialog stores it.
		/// </summary>
		private static void SaveSettings(Hashtable dbParams, DateTime sendingTime)
		{
			DataSet settings = new DataSet("Configuration");
			DataTable config = settings.Tables.Add("MDSReportMailerCfg");
			config.Columns.Add("CFGVALUE", typeof(string));
			config.Columns.Add("CFGKEY", typeof(int));
			config.Rows.Add("127.0.0.1", 1);
			config.Rows.Add(SinkPort.ToString(), 2);
			config.Rows.Add("mds@localhost", 3);
			config.Rows.Add("localhost:quaneren", 4);
			DataTable tasks = settings.Tables.Add("MDSReportMailerTask");
			foreach (string column in new string[] { "SUBJECT", "FILENAME", "SENDINGTIME", "EMAIL" })
				tasks.Columns.Add(column, typeof(string));
			foreach (string column in new string[] { "ENABLED", "PERIODKIND", "DAYNUMBER", "ITEMID" })
				tasks.Columns.Add(column, typeof(int));
			string time = DateTimeHelper.ToLogDate(sendingTime);
			tasks.Rows.Add("Daily", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportMailer.fr3"), time, "boss@localhost;shop@localhost", 1, 0, 0, 1);
			tasks.Rows.Add("Missing", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NoSuchReport.fr3"), time, "boss@localhost", 1, 0, 0, 2);
			StringWriter xml = new StringWriter();
			new XmlSerializer(typeof(DataSet)).Serialize(xml, settings);

			QueryParamCollection pars = new QueryParamCollection();
			pars.Add(new QueryParam("PLUGINCFG", "PLUGINID", "PLUGINID", ServiceID));
			pars.Add(new QueryParam("PLUGINCFG", "PLUGINDATA", "PLUGINDATA", Encoding.UTF8.GetBytes(xml.ToString())));
			MPBaseMediator db = new MPBaseMediator();
			db.Open(dbParams);
			try
			{
				db.ExecuteNonQuery(new PrepQuery(string.Format("insert into PLUGINCFG (PLUGINID, PLUGINDATA) values ({0}PLUGINID, {0}PLUGINDATA)", QueryParam.ParamsPref), pars));
			}
			finally
			{
				db.Close();
			}
		}
	}
}
