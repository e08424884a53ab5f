/*
 * Declares the data queries a report builder needs: a stored number per report id, sales goods,
 * cashiers, sessions, CashIo records, cancelled goods and department sales over a time range, plus
 * counts and sums filtered by session, cashier, return flag, cancel flag and time window.
 */
using System;
using System.Collections.Generic;
using CalvaTix.ReportInfo;

namespace CalvaTix.ReportInfo
{
    public interface IDbManagerReoprt
    {
        /// <summary>
        /// Paired with SetReportNumber: one reads and the other writes the number kept for a report
        /// id.
        /// </summary>
        int GetReportNumber(int reportId);
        void SetReportNumber(int reportId, int reportNumber);

        /// <summary>
        /// isReturn is an int here and in the aggregate queries, while isCancel is a bool.
        /// </summary>
        List<SalesGoods> GetSalesGoods(DateTime startDate, DateTime endDate, int isReturn);
        List<Cashier> GetCashiers();

        List<Session> GetSession(DateTime startTime, DateTime endTime);

        Session GetSessionFromCashIo(int sessionId, int cashierId, DateTime startTime, DateTime endTime);
        List<CashIo> GetCashIo(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        List<CancelGoods> GetCancelGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime);

        /// <summary>
        /// Count and check-sum queries add salesTag and the string fRecNum to the filters the other
        /// aggregates share.
        /// </summary>
        int GetCountCheck(int sessId, int cashierId, int isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum);
        Decimal GetCountGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        Decimal GetSumChecks(int sessId, int cashierId, int isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime,  string fRecNum);
        Decimal GetSumDiscount(int sessId, int cashierId, int isReturn, bool isCancel, DateTime startTime, DateTime endTime);
        Decimal GetSumPayment(int sessId, int cashierId, int isReturn, bool isCancel, DateTime startTime, DateTime endTime, int paymentType);
        List<DepartmentSale> GetDepartmentSales(DateTime startTime, DateTime endTime);
        /// <summary>
        /// Returns CashIo items rather than DepartmentSale, unlike GetDepartmentSales.
        /// </summary>
        List<CashIo> GetReturnDepartmentSales(DateTime startTime, DateTime endTime);
    }
}
