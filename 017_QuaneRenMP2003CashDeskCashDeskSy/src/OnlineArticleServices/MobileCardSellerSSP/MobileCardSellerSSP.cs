/*
 * Sells a card through the native sspSeller.dll library and turns the outcome into receipt lines,
 * as one pluggable online article service. RunTransaction parses the service id, then calls
 * TLV502, TLV504 and TLV506 in that order, passing the order guid from the first call into the
 * other two. Any false return stops the sequence with an MPDomainException. The other interface
 * members report no cancellation support and accept any transaction info without checking it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using System.Runtime.InteropServices;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineArticleServices.MobileCardSellerSSP
{
    internal class MobileCardSellerSSP : IOnlineArticleService
    {
        #region SSP functions import

        /// <summary>
        /// Each import returns true on success. On false, the out ErrorCode and ErrorMessage carry
        /// the library's reason, which RunTransaction puts into its exception text.
        /// </summary>
        [DllImport("sspSeller.dll")]
        static extern Boolean TLV502(Int16 aService_ID
            , int aAmount
            , out string aOrderGuid
            , out int ErrorCode
            , out string ErrorMessage);

        [DllImport("sspSeller.dll")]
        static extern Boolean TLV504(string aOrderGuid
            , out string aTransDate
            , out string aExpDate
            , out string aSerialNo
            , out string aPayCode
            , out string aPayPassword
            , out int ErrorCode
            , out string ErrorMessage);

        [DllImport("sspSeller.dll")]
        static extern Boolean TLV506(string aOrderGuid
            , out int ErrorCode
            , out string ErrorMessage);

        #endregion SSP functions import

        #region IOnlineArticleService Members

        /// <summary>
        /// This is the constant key under which OnlineArticleService registers this instance, so
        /// GetService callers must pass exactly this string.
        /// </summary>
        public string ServiceName { get { return "MobileCardSellerSSP"; } }

        public OnlineArticleTransactionResult RunTransaction(OnlineArticleTransactionInfo transactionInfo)
        {
            // проверяем ServiceId
            Int16 service_id;
            // TryParse fails for null, empty or non-numeric text and for values outside
            // -32768..32767, so "40000" is rejected here before any library call is made.
            if (!Int16.TryParse(transactionInfo.ServiceId, out service_id))
            {
                throw new MPDomainException(
                    String.Format(CashDeskSysStrings.GetString(1126), transactionInfo.ServiceId, ServiceName));
            }

            // Создаем транзакцию по продаже карт
            string orderGuid;
            int errorCode;
            string errorMessage;
            // The order guid written here is the only link between the three calls and is passed
            // unchanged to TLV504 and TLV506.
            if (!TLV502(service_id, transactionInfo.Cost.Amount, out orderGuid, out errorCode, out errorMessage))
            {
                // The message is the string-table text, then the code in parentheses, then the
                // library message with no space before it: code 5 with message "busy" ends in
                // "(5)busy".
                throw new MPDomainException(
                    string.Format("{0} ({1}){2}", CashDeskSysStrings.GetString(1127), errorCode, errorMessage));
            }

            // Запрашиваем код оплаты карт
            string transDate,
                expDate,
                serialNo,
                payCode,
                payPassword;
            if (!TLV504(orderGuid, out transDate, out expDate, out serialNo, out payCode, out payPassword, out errorCode, out errorMessage))
            {
                throw new MPDomainException(
                    string.Format("{0} ({1}){2}", CashDeskSysStrings.GetString(1127), errorCode, errorMessage));
            }

            // Подтверждаем выдачу карт
            if (!TLV506(orderGuid, out errorCode, out errorMessage))
            {
                throw new MPDomainException(
                    string.Format("{0} ({1}){2}", CashDeskSysStrings.GetString(1127), errorCode, errorMessage));
            }

            // Формируем лист информации по транзакции
            List<string> lines = new List<string>();
            // The receipt block starts with a blank line, followed by four label and value lines
            // whose labels come from string-table entries 77 to 80.
            lines.Add(String.Empty);
            lines.Add(String.Format("{0} {1}", CashDeskSysStrings.GetString(77), payPassword));
            lines.Add(String.Format("{0} {1}", CashDeskSysStrings.GetString(78), expDate));
            lines.Add(String.Format("{0} {1}", CashDeskSysStrings.GetString(79), transactionInfo.Cost.ToString("C")));
            lines.Add(String.Format("{0} {1}", CashDeskSysStrings.GetString(80), serialNo));
            // Формируем результат
            return new OnlineArticleTransactionResult(transactionInfo.ServiceId, serialNo, lines);
        }

        /// <summary>
        /// This always throws. IsServiceSupportCancelTransaction returns false for every id, so
        /// callers that check it first never reach this method.
        /// </summary>
        public void CancelTransaction(OnlineArticleTransactionResult transactionResult)
        {
            throw new MPDomainException(CashDeskSysStrings.GetString(1163));
        }

        public OnlineArticleTransactionInfo GetTransactionInfo(string serviceId)
        {
            return new OnlineArticleTransactionInfo(serviceId);
        }

        /// <summary>
        /// The body is empty, so every transaction info passes the check.
        /// </summary>
        public void CheckTransactionInfo(OnlineArticleTransactionInfo transactionInfo)
        {
        }

        public bool IsServiceSupportCancelTransaction(string serviceId)
        {
            return false;
        }

        #endregion
    }
}
