/*
 * Client for the report server's HTTP interface: it builds GET URLs from the configured address,
 * port and plugin id, sends them with the configured timeout, and reads the response bodies.
 * GetReports fills the cached report list that GetReportTitle, GetReportParams and GetReportBody
 * later search by id, so the report list must be loaded before the parameter form works. Report
 * bytes and error captions are held in fields between a redirect and the page that shows them,
 * which relies on Instance returning the same object on the next request. Failures are reported
 * through out messages instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient
{
	/// <summary>
	/// Класс, обеспечивающий доступ к настройкам компоненты.
	/// Содержит путь к Web-серверу - адрес и порт, а также дополнительные параметры,
	/// например, таймаут ответа хоста. Наследует singleton с однопоточной моделью доступа на сессию пользователя
	/// </summary>
	internal class SettingsProvider : SessionSingleton<SettingsProvider>
	{
		#region Fields

		/// <summary>
		/// Адрес хоста, в виде IP-адреса или имени хоста.
		/// </summary>
		private string address = string.Empty;

		/// <summary>
		/// Номер порта сервера, к которому это подключение будет осуществлять подключаться.
		/// </summary>
		private int port;

		/// <summary>
		/// Таймаут ответа хоста в мс при запросах из Web-клиента.
		/// </summary>
		private int receiveTimeout;

		/// <summary>
		/// Информация о найденных отчетах
		/// </summary>
		private List<ReportInfo> reports = new List<ReportInfo>();

		/// <summary>
		/// Контент для веб-страницы, для вывода результатов обработанного отчета
		/// </summary>
		private byte[] reportHtmlContent;

		/// <summary>
		/// Заголовоук ошибки
		/// </summary>
		private string errorCaption = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Конструктор, инициализирующий адрес
		/// и порт сервера для входа из настроек компоненты, а также таймаут ответа хоста.
		/// </summary>
		public SettingsProvider()
		{
			// Settings are read once per instance, so a later change only affects new instances.
			this.address = Properties.Settings.Default.ServerAddress;
			this.port = Properties.Settings.Default.ServerPort;
			this.receiveTimeout = Properties.Settings.Default.ReceiveTimeout;
		}

		#endregion

		#region Public conventional methods

		/// <summary>
		/// Возвращает адрес URL для TreeNode
		/// </summary>
		/// <param name="reportID">ID отчета, для которого необходимо получить NavigateUrl</param>
		public string GetTreeNodeNavigateUrl(Guid reportID)
		{
			// The GUID uses its default hyphenated format, which ReportBlank parses back with new
			// Guid.
			return string.Format("{0}?{1}={2}",
				AppHelper.ReportBlankFormPath, ReportInfoTable.ReportID, reportID);
		}

		/// <summary>
		/// Возвращает список параметров для указанного по ID отчета
		/// </summary>
		/// <param name="reportID">ID отчета, для которого необходимо получить параметры</param>
		public ReportParam[] GetReportParams(Guid reportID)
		{
			// An unknown id returns null, not an empty array; the new array still holds the same
			// ReportParam objects as the cached list.
			ReportInfo report = GetReport(reportID);
			if (report != null)
			{
				return report.ReportParams.ToArray();
			}

			return null;
		}

		/// <summary>
		/// Возвращает наименование для указанного по ID отчета
		/// </summary>
		/// <param name="reportID">ID отчета, для которого необходимо получить наименование</param>
		public string GetReportTitle(Guid reportID)
		{
			ReportInfo report = GetReport(reportID);
			if (report != null)
			{
				return report.Description;
			}

			return string.Empty;
		}

		/// <summary>
		/// Получить контент для указанного отчета
		/// </summary>
		/// <param name="reportID">ID отчета, для которого необходимо получить контент</param>
		/// <param name="paramValues">Значения параметров</param>
		/// <param name="resultMessage">Сообщение о результатах выполнения</param>
		/// <param name="statusCode">Статус поллучения контента</param>
		/// <returns>Контент документа</returns>
		public byte[] GetReportBody(Guid reportID, IDictionary<Guid, string> paramValues,
									out string resultMessage, out HttpStatusCode statusCode)
		{
			// An unknown id returns null with an empty message and an OK status.
			byte[] resultContent = null;
			resultMessage = string.Empty;
			statusCode = HttpStatusCode.OK;

			ReportInfo reportInfo = GetReport(reportID);
			if (reportInfo == null)
			{
				return resultContent;
			}

			try
			{
				// Values are stored on the cached parameters first, so they persist for the next
				// page load, and are then turned into a name-to-value list.
				SetParamValues(reportInfo, paramValues);

				IDictionary<string, object> paramList = GetParamList(reportInfo);

				// Values are quoted here; for example, a parameter named from with value 5 is
				// written as from='5'.
				string restUrl = GetURL(reportInfo.Alias, paramList, true);

				HttpWebRequest request = this.CreateWebRequest(restUrl);
				// GetResponse throws WebException for 4xx and 5xx statuses, so the check below
				// only sees other non-OK codes such as 204.
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();

				statusCode = response.StatusCode;
				if (statusCode != HttpStatusCode.OK)
				{
					resultMessage = response.StatusDescription;
				}

				resultContent = this.GetBody(response);
			}
			catch (WebException wex)
			{
				// The error body is still read, so a 503 page reaches ShowErrorForm through
				// ReportBlank; the message is always set, so the caller treats the result as a
				// failure.
				HttpWebResponse response = wex.Response as HttpWebResponse;
				if (response != null)
				{
					statusCode = response.StatusCode;

					resultContent = this.GetBody(response);
				}

				resultMessage = wex.Message;
			}
			catch (Exception ex)
			{
				// Other errors, such as GetBody's length check, give null content, an OK status
				// and the exception text.
				resultMessage = ex.Message;
			}

			return resultContent;
		}

		/// <summary>
		/// Контент для веб-страницы, для вывода результатов обработанного отчета
		/// </summary>
		public byte[] ReportHtmlContent
		{
			get
			{
				return reportHtmlContent;
			}

			set
			{
				reportHtmlContent = value;
			}
		}

		/// <summary>
		/// Отображает отчет
		/// </summary>
		/// <param name="response">Текущий Web-ответ с сервера</param>
		/// <param name="content">Контент отчета</param>
		public void ShowReport(HttpResponse response, byte[] content)
		{
			// The bytes are stored before the redirect because ContentForm reads them from this
			// instance on the next request; if the client has gone, the request is ended instead.
			this.ReportHtmlContent = content;
			if (response.IsClientConnected)
			{
				response.Redirect(AppHelper.ReportContentFormPath, false);
			}
			else
			{
				response.End();
			}
		}

		/// <summary>
		/// Заголовоук ошибки
		/// </summary>
		public string ErrorCaption
		{
			get
			{
				return errorCaption;
			}
		}

		/// <summary>
		/// Отображает форму ошибки
		/// </summary>
		/// <param name="response">Текущий Web-ответ с сервера</param>
		/// <param name="content">Контент формы ошибки</param>
		public void ShowErrorForm(HttpResponse response, byte[] content)
		{
			// The caption is reset first so an old one never shows; with no body there is no
			// redirect and the calling page renders normally.
			errorCaption = string.Empty;
			if (content == null)
			{
				return;
			}

			// The body is decoded as UTF-8 and becomes the text of LicenseDenyForm's literal.
			errorCaption = Encoding.UTF8.GetString(content);

			if (response.IsClientConnected)
			{
				response.Redirect(AppHelper.ServiceUnavailableFormPath, false);
			}
			else
			{
				response.End();
			}
		}

		/// <summary>
		/// Возвращает список отчетов
		/// </summary>
		/// <param name="resultMessage">Сообщение о результатах выполнения</param>
		/// <returns>Список парных значений: идентификатор и наименование</returns>
		public Dictionary<Guid, string> GetReports(out string resultMessage)
		{
			resultMessage = string.Empty;
			Dictionary<Guid, string> resultValue = new Dictionary<Guid, string>();

			try
			{
				string restUrl = GetURL(PluginConst.ReportListResourceName);

				HttpWebRequest request = this.CreateWebRequest(restUrl);
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();

				// A non-OK status only sets the message; the body is still parsed, and the list
				// form then shows the message instead of the reports.
				if (response.StatusCode != HttpStatusCode.OK)
				{
					resultMessage = response.StatusDescription;
				}

				// GetBody returns null for an empty body, and GetString then throws
				// ArgumentNullException, which the catch turns into a message.
				string resultXml = Encoding.UTF8.GetString(this.GetBody(response));
				// Replaces the cached list on every call; all later id lookups use this list.
				reports = ParseXMLData(resultXml);

				// Without a settings file or any rows, every report is listed in server order;
				// otherwise only the configured aliases are listed, in the configured order.
				string[] representNames = GetRepresentNames();
				if ((representNames == null)
					|| (representNames.Length == 0))
				{
					foreach (ReportInfo reportInfo in reports)
					{
						resultValue.Add(reportInfo.ReportID, reportInfo.Description);
					}

					return resultValue;
				}

				// Aliases are matched case-insensitively and unmatched ones are skipped; for
				// example, settings B then A against server reports A, B, C yield B, A.
				foreach (string name in representNames)
				{
					ReportInfo reportInfo = reports.Find(info => string.Compare(info.Alias, name, true) == 0);
					if (reportInfo != null)
					{
						resultValue.Add(reportInfo.ReportID, reportInfo.Description);
					}
				}
			}
			catch (Exception ex)
			{
				resultMessage = ex.Message;
			}

			return resultValue;
		}

		/// <summary>
		/// Проверяет учетную запись пользователя
		/// </summary>
		/// <param name="login">логин</param>
		/// <param name="password">пароль</param>
		/// <param name="resultMessage">Сообщение о результатах выполнения</param>
		public bool CheckAuthorization(string login, string password, out string resultMessage)
		{
			// Null input returns false with a message; only the login is trimmed, and the password
			// is sent exactly as entered.
			resultMessage = string.Empty;
			if ((login == null) || (password == null))
			{
				resultMessage = "Login or Password is null";
				return false;
			}

			bool result = false;
			string realLogin = login.Trim();

			try
			{
				IDictionary<string, object> paramList = new Dictionary<string, object>();
				paramList.Add(PluginConst.Login, realLogin);
				paramList.Add(PluginConst.Password, password);

				// Values are not quoted for this call, unlike report parameters, and GetURL drops
				// empty values.
				string restUrl = GetURL(PluginConst.AuthorizationResourceName, paramList, false);

				HttpWebRequest request = this.CreateWebRequest(restUrl);
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();

				if (response.StatusCode != HttpStatusCode.OK)
				{
					resultMessage = response.StatusDescription;
				}

				string resultMessageValue = Encoding.UTF8.GetString(this.GetBody(response));
				int intermediateResultValue;
				// The body must parse as an integer equal to 1; for example, "1" gives true, while
				// "0" or "yes" give false.
				result = int.TryParse(resultMessageValue, out intermediateResultValue);
				if (result)
				{
					result = (intermediateResultValue == 1) ? true : false;
				}
			}
			catch (Exception ex)
			{
				// A failed request, such as an error status thrown as WebException, becomes a
				// message, which the login form shows instead of the wrong-credentials text.
				resultMessage = ex.Message;
			}

			return result;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Конструирует объект типа <see cref="System.Net.HttpWebRequest"/>
		/// </summary>
		/// <param name="requestURL">Запрос WEB-сервису</param>
		/// <returns>Объект типа <see cref="System.Net.HttpWebRequest"/></returns>
		private HttpWebRequest CreateWebRequest(string requestURL)
		{
			// Each call creates a fresh GET with the configured timeout in milliseconds, the
			// process's default network credentials, and caching disabled so results are never
			// taken from a cache.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestURL);

			request.Method = "GET";

			request.Timeout = receiveTimeout;
			request.Credentials = CredentialCache.DefaultNetworkCredentials;
			request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

			return request;
		}

		/// <summary>
		/// Формирует полный URL по имени ресурса
		/// </summary>
		/// <param name="resourceName">Имя ресурса</param>
		/// <returns>полный URL</returns>
		private string GetURL(string resourceName)
		{
			// An empty parameter list gives only the base resource URL, with no query string.
			IDictionary<string, object> paramList = new Dictionary<string, object>();
			return GetURL(resourceName, paramList, false);
		}

		/// <summary>
		/// Формирует полный URL по имени ресурса
		/// </summary>
		/// <param name="resourceName">Имя ресурса</param>
		/// <param name="paramList">Список параметров</param>
		/// <param name="putValueInQuotes">Признак: заключать ли значения параметра в кавычки</param>
		/// <returns>полный URL</returns>
		private string GetURL(string resourceName, IDictionary<string, object> paramList,
								bool putValueInQuotes)
		{
			// Example: address srv, port 8080, resource R and parameters a=1, b="" with quoting
			// give the HTTP and delimiter constants followed by srv:8080/<plugin id>/R?a='1', with
			// b dropped.
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(HttpConst.HTTP);
			stringBuilder.Append(HttpConst.HTTPDelimiter);
			stringBuilder.Append(address);
			stringBuilder.Append(":");
			stringBuilder.Append(port);
			stringBuilder.Append("/");
			stringBuilder.Append(PluginConst.PluginID);
			stringBuilder.Append("/");
			stringBuilder.Append(resourceName);

			bool isFirstParam = true;
			foreach (KeyValuePair<string, object> param in paramList)
			{
				if (param.Value != null)
				{
					string paramValue = param.Value.ToString();
					if (!string.IsNullOrEmpty(paramValue))
					{
						// Null or empty values are skipped without using up the leading ?, so the
						// first written parameter always gets ? and each later one gets &.
						if (isFirstParam)
						{
							stringBuilder.Append("?");
						}
						else
						{
							stringBuilder.Append("&");
						}

						stringBuilder.Append(param.Key);
						stringBuilder.Append("=");

						if (putValueInQuotes)
						{
							stringBuilder.Append(string.Format("'{0}'", paramValue));
						}
						else
						{
							stringBuilder.Append(paramValue);
						}

						isFirstParam = false;
					}
				}
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// Разбираем XML-строку, полученную от сервера
		/// </summary>
		private List<ReportInfo> ParseXMLData(string inlineXML)
		{
			List<ReportInfo> resultValue = new List<ReportInfo>();
			// An empty string gives an empty list rather than an error.
			if (string.IsNullOrEmpty(inlineXML))
			{
				return resultValue;
			}

			DataSet ds = new DataSet();
			StringReader reader = new StringReader(inlineXML);

			// The schema is inferred from the XML, so table and column names come from the element
			// names the server sends.
			ds.ReadXml(reader, XmlReadMode.Auto);

			// Relations are cleared before constraints, since a constraint still used by a
			// relation cannot be removed.
			ds.Relations.Clear();
			ds.EnforceConstraints = false;
			if (ds.Tables.Count == 0)
			{
				return resultValue;
			}

			for (int i = ds.Tables.Count - 1; i >= 0; i--)
			{
				ds.Tables[i].Constraints.Clear();
			}

			if (ds.Tables.Contains(ReportInfoTable.TableName))
			{
				// Each report row needs a valid GUID id; a malformed one throws FormatException,
				// which GetReports returns as its message.
				foreach (DataRow row in ds.Tables[ReportInfoTable.TableName].Rows)
				{
					string id = row[ReportInfoTable.ReportID].ToString();

					ReportInfo reportInfo = new ReportInfo(new Guid(id));
					reportInfo.Alias = row[ReportInfoTable.Alias].ToString();

					if (!Convert.IsDBNull(row[ReportInfoTable.Description]))
					{
						reportInfo.Description = row[ReportInfoTable.Description].ToString();
					}

					if (ds.Tables.Contains(ReportParamTable.TableName))
					{
						// Parameter rows are matched to their report by comparing the parameter
						// table's report-id column with the same id text.
						string filter = string.Format("{0}='{1}'",
							ReportParamTable.ReportID, id);

						foreach (DataRow childRow in ds.Tables[ReportParamTable.TableName].Select(filter))
						{
							ReportParam reportParam = new ReportParam(new Guid(id));
							reportParam.Name = childRow[ReportParamTable.Name].ToString();
							if (!Convert.IsDBNull(childRow[ReportParamTable.Description]))
							{
								reportParam.Description = childRow[ReportParamTable.Description].ToString();
							}

							reportInfo.ReportParams.Add(reportParam);
						}
					}

					resultValue.Add(reportInfo);
				}
			}

			return resultValue;
		}

		/// <summary>
		/// Получает контент из ответа с сервера
		/// </summary>
		/// <param name="response">Объект ответа с сервера</param>
		/// <returns>Контент из ответа с сервера</returns>
		private byte[] GetBody(HttpWebResponse response)
		{
			// There are three cases: length 0 gives null, an unknown length (-1, for example
			// chunked) is copied in 8 KB blocks until the stream ends, and a known length is read
			// into an array of exactly that size.
			if (response.ContentLength == 0)
			{
				return null;
			}

			if (response.ContentLength < 0)
			{
				using (Stream chunkedStream = response.GetResponseStream())
				using (MemoryStream memoryStream = new MemoryStream())
				{
					byte[] buffer = new byte[8192];
					int count;
					while ((count = chunkedStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						memoryStream.Write(buffer, 0, count);
					}

					return memoryStream.ToArray();
				}
			}

			byte[] resultContent = new byte[response.ContentLength];
			int totalReaden = 0;
			int readen = 1;
			using (Stream stream = response.GetResponseStream())
			{
				// Read can return fewer bytes than requested, so the loop runs until the declared
				// length is filled or Read returns 0; a short body then fails the length check
				// below.
				while ((readen > 0)
					&& (totalReaden < response.ContentLength))
				{
					try
					{
						readen = stream.Read(resultContent, totalReaden, (int)(response.ContentLength - totalReaden));
						totalReaden += readen;
					}
					catch (Exception ex)
					{
						throw new IOException("Read body stream error", ex);
					}
				}

				stream.Flush();
				stream.Close();
			}

			if (totalReaden != response.ContentLength)
			{
				throw new InvalidOperationException("Invalid body length");
			}

			return resultContent;
		}

		/// <summary>
		/// Возвращает информацию заданного по ID отчета
		/// или null в случае, если его нет в списке
		/// </summary>
		/// <param name="reportID">ID отчета, для которого необходимо получить информацию</param>
		private ReportInfo GetReport(Guid reportID)
		{
			// Linear search over the list cached by the last GetReports call; before that call
			// every id is unknown.
			foreach (ReportInfo info in reports)
			{
				if (info.ReportID == reportID)
				{
					return info;
				}
			}

			return null;
		}

		/// <summary>
		/// Заполняет объект информацией о введенных значениях параметров
		/// </summary>
		/// <param name="reportInfo">Информация об отчете</param>
		/// <param name="paramValues">Значения параметров</param>
		private void SetParamValues(ReportInfo reportInfo, IDictionary<Guid, string> paramValues)
		{
			if ((reportInfo == null)
				|| (paramValues == null))
			{
				return;
			}

			foreach (ReportParam param in reportInfo.ReportParams)
			{
				// Every parameter is reset first, so a value left out this time does not keep the
				// previous request's value.
				param.Value = null;

				if (paramValues.ContainsKey(param.ParamID))
				{
					param.Value = paramValues[param.ParamID];
				}
			}
		}

		/// <summary>
		/// Формирует список параметров для передачи веб-сервису
		/// </summary>
		/// <param name="reportInfo">Информация об отчете</param>
		/// <returns>Список параметров</returns>
		private Dictionary<string, object> GetParamList(ReportInfo reportInfo)
		{
			Dictionary<string, object> resultValue = new Dictionary<string, object>();

			if (reportInfo == null)
			{
				return resultValue;
			}

			foreach (ReportParam param in reportInfo.ReportParams)
			{
				// Keys are parameter names, which GetURL writes as query keys; empty values are
				// left out.
				if (!string.IsNullOrEmpty(param.Value))
				{
					resultValue.Add(param.Name, param.Value);
				}
			}

			return resultValue;
		}

		/// <summary>
		/// Список псевдонимов отчетов, которые необходимо показать пользователю
		/// </summary>
		private string[] GetRepresentNames()
		{
			// The settings file is optional and sits in the application base directory; null means
			// no filtering, and any read failure also returns null.
			string fileName = AppDomain.CurrentDomain.BaseDirectory + AppHelper.SettingsFileName;
			if (!File.Exists(fileName))
			{
				return null;
			}

			try
			{
				DataSet ds = AppHelper.CreateSettingsDataset();
				ds.ReadXml(fileName);

				if (!ds.Tables.Contains(AppHelper.SettingsTableName))
				{
					return null;
				}

				List<DataRow> rows = new List<DataRow>();
				foreach (DataRow row in ds.Tables[AppHelper.SettingsTableName].Rows)
				{
					rows.Add(row);
				}

				// Rows are sorted by order number, with a missing one counted as 0; for example,
				// orders 3, none, 1 sort as none, 1, 3.
				rows.Sort((DataRow row1, DataRow row2) =>
						{
							int val1 = 0;
							if (!Convert.IsDBNull(row1[AppHelper.ResourceOrderNumber]))
							{
								val1 = Convert.ToInt32(row1[AppHelper.ResourceOrderNumber]);
							}

							int val2 = 0;
							if (!Convert.IsDBNull(row2[AppHelper.ResourceOrderNumber]))
							{
								val2 = Convert.ToInt32(row2[AppHelper.ResourceOrderNumber]);
							}

							return (val1 - val2);
						});

				List<string> resultList = new List<string>();
				foreach (DataRow row in rows)
				{
					string alias = row[AppHelper.ResourceAlias].ToString();
					// A duplicate alias keeps only its first position, the one with the lowest
					// order.
					if (!resultList.Contains(alias))
					{
						resultList.Add(alias);
					}
				}

				return resultList.ToArray();
			}
			catch
			{
				return null;
			}
		}

		#endregion
	}
}
