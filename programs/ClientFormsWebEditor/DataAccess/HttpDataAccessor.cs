using System;
using System.Data;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.DataAccess
{
    /// <summary>
    /// Запросы к плагину клиентских форм (written from its callers, SessionHttpDataAccessor): the answer's
    /// result code (ResultCodeSection) and its result table (ResultTable, null when the answer has none);
    /// -1 when the answer did not come or could not be read.
    /// </summary>
    internal class HttpDataAccessor : BaseHttpDataAccessor
    {
        public HttpDataAccessor(string ipAddress, int port, int timeout)
            : base(ipAddress, port, timeout)
        {
        }

        public void GetResponse(HttpClientRequest request, out int resultCode, out DataTable resultQuery)
        {
            resultCode = -1;
            resultQuery = null;
            try
            {
                DataSet answer = new DataSet();
                answer.ReadXml(new StringReader(ProceedResponse(request)));
                resultCode = Convert.ToInt32(answer.Tables["ResultCodeSection"].Rows[0]["ResultCode"]);
                resultQuery = answer.Tables["ResultTable"];
            }
            catch (Exception ex)
            {
                Log.Write(ex, Log.MessageType.Error, this);
            }
        }
    }
}
