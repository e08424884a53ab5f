/*
 * Sends HTTP requests to one host and port and turns XML replies into a DataSet, carrying the
 * session cookies from each accepted reply into the next request. Every failure path logs a
 * warning, calls one of the Events methods and leaves the result null, so callers test for null
 * rather than catch. The DataTable overload narrows the set to its third table, and the
 * save-receipt method reads the result-code and check-id tables.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
	internal class InvoiceHttpClient
	{
		private NameValueCollection sessionCookies = new NameValueCollection();
		private HttpClient httpClient;

		/// <summary>
		/// Static, so requests from all instances run one at a time, even though each instance
		/// keeps its own cookies.
		/// </summary>
		private static readonly object locker = new object();

		public InvoiceHttpClient(string ipAddress, int port, int timeout)
		{
			LoadHttpClient(ipAddress, port, timeout);
		}

		private void LoadHttpClient(string ipAddress, int port, int timeout)
		{
			httpClient = new HttpClient(ipAddress, port);
			httpClient.Timeout = timeout;
		}

		public void GetResponse(HttpClientRequest request, out DataSet resultDataSet)
		{
			lock (locker)
			{
				resultDataSet = null;
				// The cookies kept from the last accepted reply go out with every request.
				request.Cookies.Add(sessionCookies);

				HTTPResponse response = null;
				try
				{
					response = httpClient.GetFirstResponse(request);
				}
				catch
				{
					Log.Write(CultureStrings.GettingResponseError, Log.MessageType.Warning, this);
					OnError();
					return;
				}

				if (response == null)
				{
					Log.Write(CultureStrings.NullResponse, Log.MessageType.Warning, this);
					OnResponseAbsence();
					return;
				}

				if (response.StatusCode != 200)
				{
					string unsuccessfulStatusCodeMessage = String.Format(CultureStrings.UnsuccessfulStatusCode, response.StatusCode);
					Log.Write(unsuccessfulStatusCodeMessage, Log.MessageType.Warning, this);
					UnsuccessfulStatusCode(response.StatusCode);
					return;
				}

				if (response.EntityBody == null)
				{
					Log.Write(CultureStrings.NullEntityBody, Log.MessageType.Warning, this);
					ResponseFormatError();
					return;
				}

				// Cookies are taken before the body is parsed, so a reply with malformed XML still
				// updates the session.
				sessionCookies = response.Cookies;
				string xmlResultString = System.Text.Encoding.UTF8.GetString(response.EntityBody);
				try
				{
					DataSet localResultDataSet = new DataSet();
					TextReader tr = new StringReader(xmlResultString);
					localResultDataSet.ReadXml(tr);
					resultDataSet = localResultDataSet;
				}
				catch
				{
					Log.Write(CultureStrings.ParsingResponseError, Log.MessageType.Warning, this);
					ResponseFormatError();
					return;
				}
			}
		}

		public void GetResponse(HttpClientRequest request, out DataTable resultQuery)
		{
			DataSet result;
			GetResponse(request, out result);
			// Any result other than exactly three tables, including a failed call, yields an empty
			// table and never null, so callers see zero rows.
			if (result == null || result.Tables.Count != 3)
			{
				Log.Write("DataSet should have 3 tables", Log.MessageType.Warning, this);
				resultQuery = new DataTable();
				return;
			}
			resultQuery = result.Tables[2];
		}

		/// <summary>
		/// A failed call leaves the DataSet null and gives result code -1 with a null result. A
		/// missing ResultCodeSection gives a null table, which throws here and is not handled.
		/// CheckID is optional, and result is null without it.
		/// </summary>
		public void GetSaveReceiptResponseResponse(HttpClientRequest request, out Int32 resultCode, out String result)
		{
			DataSet resultDataSet;
			GetResponse(request, out resultDataSet);
			if (resultDataSet == null)
			{
				resultCode = -1;
				result = null;
				return;
			}

			var resultCodeData = resultDataSet.Tables["ResultCodeSection"];
			// Only the first row of the result-code table is read, and an empty table throws here.
			resultCode = Convert.ToInt32(resultCodeData.Rows[0]["ResultCode"]);

			var checkIdData = resultDataSet.Tables["CheckIDSection"];
			if (checkIdData != null)
			{
				result = checkIdData.Rows[0]["CheckID"].ToString();
			}
			else
				result = null;
		}

		#region Events
		private void OnError()
		{
		}

		private void OnAuthenticationIsNeeded()
		{
		}

		private void OnResponseAbsence()
		{
		}

		private void ResponseFormatError()
		{
		}

		private void UnsuccessfulStatusCode(int statusCode)
		{
		}
		#endregion
	}
}
