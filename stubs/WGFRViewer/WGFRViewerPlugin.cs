// Stand-in for the WGFRViewer WebGate plug-in (EA4DC532-..., not in the sources), the back end of the web
// report viewer (127) and the report monitor (130); its contract is 054. It answers
//   /{PluginID}/{ReportListResourceName}                  the report list: DataSet XML of REPORTINFO and REPORTPARAM;
//   /{PluginID}/{AuthorizationResourceName}?Login=&Password=   "1" for the viewer's account, else "0";
//   /{PluginID}/{report ALIAS}?NAME='value'&...           the report as an HTML table (text/html).
// Its report list and account come from WGFRViewer.xml beside the plug-in (tables CONFIG, REPORTINFO,
// REPORTPARAM of 054); a report's FILENAME names an SQL file in Reports/ whose :NAME parameters take the
// request's values (quotes around a value are dropped), run on WebGate's database (Firebird).
// A value the query cannot take answers 400 with the database's message; an unknown alias 404.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewer
{
	public class WGFRViewerPlugin : IWebGatePlugin
	{
		private bool isInitialized;
		private bool isDisposed;
		private IServiceContainer serviceContainer;
		private DataSet settings;
		private string folder;

		public string PluginID
		{
			get { return PluginConst.PluginID; }
		}

		public string PluginFriendlyName
		{
			get { return "WGFRViewer"; }
		}

		public void Init(IServiceContainer eServiceContainer)
		{
			serviceContainer = eServiceContainer;
			folder = Path.GetDirectoryName(typeof(WGFRViewerPlugin).Assembly.Location);
			settings = new DataSet();
			settings.ReadXml(Path.Combine(folder, "WGFRViewer.xml"));
			isInitialized = true;
		}

		public bool IsInitialized
		{
			get { return isInitialized; }
		}

		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		public IHttpResponsePacket Execute(IHttpRequestPacket packet)
		{
			string resource = HttpHelper.GetMethodName(packet.Url);
			if (resource == PluginConst.ReportListResourceName)
			{
				DataSet list = new DataSet(PluginConst.RootSection);
				list.Tables.Add(settings.Tables[ReportInfoTable.TableName].Copy());
				list.Tables.Add(settings.Tables[ReportParamTable.TableName].Copy());
				StringWriter writer = new StringWriter();
				list.WriteXml(writer);
				return Answer(HttpStatusCode.OK, PluginConst.ContentTypeXml, writer.ToString());
			}
			if (resource == PluginConst.AuthorizationResourceName)
			{
				bool valid = packet.UrlParameters[PluginConst.Login] == Config(PluginConst.Login) &&
					packet.UrlParameters[PluginConst.Password] == Config(PluginConst.Password);
				return Answer(HttpStatusCode.OK, PluginConst.ContentTypeHtml, valid ? "1" : "0");
			}
			DataRow[] reports = settings.Tables[ReportInfoTable.TableName].Select(
				string.Format("{0} = '{1}'", ReportInfoTable.Alias, resource.Replace("'", "''")));
			if (reports.Length == 0)
			{
				return Answer(HttpStatusCode.NotFound, PluginConst.ContentTypeHtml, "Report not found: " + HttpUtility.HtmlEncode(resource));
			}
			try
			{
				return Answer(HttpStatusCode.OK, PluginConst.ContentTypeHtml, Render(reports[0], packet));
			}
			catch (Exception ex) when (ex is FbException || ex is FormatException)
			{
				return Answer(HttpStatusCode.BadRequest, PluginConst.ContentTypeHtml, HttpUtility.HtmlEncode(ex.Message));
			}
		}

		private string Config(string key)
		{
			DataRow[] rows = settings.Tables[ConfigTable.TableName].Select(string.Format("{0} = '{1}'", ConfigTable.ConfigKey, key));
			return rows.Length == 0 ? null : rows[0][ConfigTable.ConfigValue].ToString();
		}

		/// <summary>The report's query on WebGate's database, its parameters from the request, as an HTML table.</summary>
		private string Render(DataRow report, IHttpRequestPacket packet)
		{
			string sql = File.ReadAllText(Path.Combine(Path.Combine(folder, "Reports"), report[ReportInfoTable.FileName].ToString()));
			FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
			cs.DataSource = FileSettings.GetString(DBConst.srvLocation);
			cs.Database = FileSettings.GetString(DBConst.dbName);
			cs.UserID = FileSettings.GetString(DBConst.login);
			cs.Password = FileSettings.GetString(DBConst.psw);
			cs.Charset = "UTF8";
			DataTable table = new DataTable();
			using (FbConnection connection = new FbConnection(cs.ToString()))
			using (FbCommand command = new FbCommand(sql, connection))
			{
				foreach (DataRow param in report.GetChildRows(settings.Relations[0]))
				{
					string name = param[ReportParamTable.Name].ToString();
					string value = packet.UrlParameters[name];
					if (value != null && value.Length > 1 && value.StartsWith("'") && value.EndsWith("'"))
						value = value.Substring(1, value.Length - 2);
					command.Parameters.AddWithValue("@" + name, value);
				}
				new FbDataAdapter(command).Fill(table);
			}
			StringBuilder html = new StringBuilder();
			html.AppendFormat("<html><head><meta charset=\"utf-8\"><title>{0}</title></head><body><h3>{0}</h3><table border=\"1\"><tr>",
				HttpUtility.HtmlEncode(report[ReportInfoTable.Description].ToString()));
			foreach (DataColumn column in table.Columns)
				html.AppendFormat("<th>{0}</th>", HttpUtility.HtmlEncode(column.ColumnName));
			html.Append("</tr>");
			foreach (DataRow row in table.Rows)
			{
				html.Append("<tr>");
				foreach (object value in row.ItemArray)
					html.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(Convert.ToString(value)));
				html.Append("</tr>");
			}
			html.AppendFormat("</table><p>{0}</p></body></html>", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
			return html.ToString();
		}

		private static IHttpResponsePacket Answer(HttpStatusCode status, string contentType, string text)
		{
			HttpResponsePacketBase answer = new HttpResponsePacketBase((int)status, Encoding.UTF8.GetBytes(text));
			answer.Headers.Add(HttpConst.ContentType, contentType + "; charset=utf-8");
			answer.Headers.Add("Cache-Control", PluginConst.NoCache);
			return answer;
		}

		public IWebGatePluginSettingsProvider PluginSettingsProvider
		{
			get { return null; }
		}

		public ILicConsumer LicConsumer
		{
			get { return null; }
		}

		public IServiceContainer ServiceContainer
		{
			get { return serviceContainer; }
		}

		public void Dispose()
		{
			isInitialized = false;
			isDisposed = true;
		}
	}
}
