/*
 * Abstract base for receipt queries: each requires authentication and an exclusive connection, and
 * answers with a one-row code-and-message table built from a template that Iniialize creates.
 * Iniialize must run before GetResultDataSet, which clones that template. VerifyUserSession
 * returns null on success, with the session in its out parameter, and otherwise an access-error
 * reply. CloseReceipt cancels a receipt and ignores any failure.
 */
using System; 
using System.Data; 
using System.Xml.Schema; 
using System.Collections.Specialized; 

using QuaneRen.Globals; 
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Globals; 
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
	public abstract class ReceiptProcessQuery : QueryBase 
	{
		private DataTable resultCodeTable; 

		public ReceiptProcessQuery()
		{
			NeedAuthentication = true; 
		}

		public override void Iniialize()
		{
			if (IsInitialized) throw new MPException(string.Format(CultureStrings.QueryAlreadyInitialized, this.QueryID)); 

			resultCodeTable = new DataTable(PluginConst.ServiceSectionTableName); 
			resultCodeTable.Columns.Add(PluginConst.ServiceCode, typeof(int));
			resultCodeTable.Columns.Add(PluginConst.ServiceMessage, typeof(string));
		}

		public override bool IsNeedExclusiveConnection(NameValueCollection queryParams)
		{
			return true; 
		}

		/// <summary>
		/// Формирование ответа сервера на основе кода возврата
		/// </summary>
		/// <param name="resultCode"></param>
		/// <returns></returns>
		public DataSet GetResultDataSet(ResultCode resultCode)
		{
			return GetResultDataSet(resultCode, PluginConst.GetResultCodeDescription(resultCode)); 
		}

		/// <summary>
		/// Формирование ответа сервера на основе кода и сообщения о результате
		/// </summary>
		/// <param name="resultCode"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public DataSet GetResultDataSet(ResultCode resultCode, string message)
		{
			DataSet resultSet = new DataSet(PluginConst.DefaultResultDataSetName); 
			// Clone copies the columns but no rows, so each reply gets its own table and the
			// shared template stays empty.
			DataTable resultCodeTable = this.resultCodeTable.Clone(); 

			DataRow row = resultCodeTable.NewRow();
			row[PluginConst.ServiceCode] = (int)resultCode; 
			// A null message is stored as an empty string.
			row[PluginConst.ServiceMessage] = message ?? string.Empty; 
			
			resultCodeTable.Rows.Add(row);

			resultSet.Tables.Add(resultCodeTable);

			return resultSet; 
		}


		/// <summary>
		/// Three cases fail: an empty id, an id that is not a Guid, or no matching session. Each
		/// logs the same argument error and yields an AccessError reply, so a non-null result is
		/// the response to send.
		/// </summary>
		internal DataSet VerifyUserSession(string sessionID, out UserSessionImplementation userSession)
		{
			userSession = null; 

			if (string.IsNullOrEmpty(sessionID))
			{
				string message = string.Format(CultureStrings.ArgumentError, PluginConst.SessionGuidCookieName); 
				Log.Write(message, Log.MessageType.Error); 
				return GetResultDataSet(ResultCode.AccessError, message); 
			}

			Guid guid = Guid.Empty;  
			try
			{
				// The Guid constructor throws on malformed text such as "abc". That becomes an
				// error reply carrying the exception message.
				guid = new Guid(sessionID); 
			}
			catch (Exception exc) 
			{
				string message = string.Format(CultureStrings.ArgumentError, PluginConst.SessionGuidCookieName) + Environment.NewLine + exc.Message;
				Log.Write(message, Log.MessageType.Error); 
				return GetResultDataSet(ResultCode.AccessError, message); 
			}

			//Ищем в списке сессий 
			userSession = SessionManager.GetInstance().GetUserSession(guid);
			if (userSession == null) 
			{
				string message = string.Format(CultureStrings.ArgumentError, PluginConst.SessionGuidCookieName);
				Log.Write(message, Log.MessageType.Error); 
				return GetResultDataSet(ResultCode.AccessError, message);
			}

			return null; 
		}


		//Обработка ошибки печати 
		public void CloseReceipt(SimpleReceipt receipt)
		{
			if (receipt == null) return; 

			try
			{
				// Any exception from cancelling is swallowed, so this cleanup never throws to its
				// caller.
				receipt.CancelReceipt(); 
			}
			catch {}
		}

	}
}
