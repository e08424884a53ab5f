/*
 * Closes the receipt of the caller's session through CloseReceipt once the session is verified. It
 * replies Success, or InternalError with the exception message if closing throws. It reads no
 * parameters besides the session cookie, and a failed session check returns VerifyUserSession's
 * reply unchanged.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
    public class ClearReceipt : ReceiptProcessQuery
    {
        public ClearReceipt()
        {
            QueryID = "E0F308CE-773B-4594-A18B-51838C519B87";
            Name = ClearReceiptConst.QueryName;
            Description = CultureStrings.ClearReceiptDesc;
        }

        /// <summary>
        /// Needs only the base setup; ExecuteQuery throws until it has run.
        /// </summary>
        public override void Iniialize()
        {
            base.Iniialize();
            IsInitialized = true;
        }

        public override DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, System.Text.Encoding encoding)
        {
            if (!IsInitialized)
            {
                throw new MPException(CultureStrings.QueryNotInitialized);
            }

            UserSessionImplementation uSession;
            DataSet retSet = VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out uSession);
            if (retSet != null || uSession == null)
            {
                return retSet;
            }

            try
            {
                CloseReceipt(uSession.Receipt);
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message, Log.MessageType.Error);
                return GetResultDataSet(ResultCode.InternalError, ex.Message);
            }

            return GetResultDataSet(ResultCode.Success);
        }
    }
}
