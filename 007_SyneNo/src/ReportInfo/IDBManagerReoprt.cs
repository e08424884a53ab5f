/*
 * Declares the data-access contract for reports: it reads and stores a number per report id, lists
 * cashiers, sessions, goods and department sales, and totals checks, goods, discounts and
 * payments. Most aggregate methods share one filter set of session id, cashier id and a start and
 * end time, so a caller can run several queries with one filter.
 */
using System;
using System.Collections.Generic;

namespace SyneNo.ReportInfo
{
    public interface IDbManagerReoprt
    {
        int GetReportNumber(int reportId);

        /// <summary>
        /// Pairs with GetReportNumber under the same reportId key.
        /// </summary>
        void SetReportNumber(int reportId, int reportNumber);

        List<SalesGoods> GetSalesGoods(DateTime startDate, DateTime endDate, int isReturn);

        List<Cashier> GetCashiers();
        List<Session> GetSession(DateTime startTime, DateTime endTime);
        Session GetSessionFromCashIo(int sessionId, int cashierId, DateTime startTime, DateTime endTime);
        List<CashIo> GetCashIo(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        List<CancelGoods> GetCancelGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        int GetCountCheck(int sessId, int cashierId, int isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum);

        decimal GetCountGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        /// <summary>
        /// Takes the same arguments as GetCountCheck, so a count and a sum can come from one
        /// filter.
        /// </summary>
        decimal GetSumChecks(int sessId, int cashierId, int isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum);
        decimal GetSumDiscount(int sessId, int cashierId, int isReturn, bool isCancel, DateTime startTime, DateTime endTime);
        /// <summary>
        /// Filters by paymentType rather than by salesTag and fRecNum.
        /// </summary>
        decimal GetSumPayment(int sessId, int cashierId, int isReturn, bool isCancel, DateTime startTime, DateTime endTime, int paymentType);
        List<DepartmentSale> GetDepartmentSales(DateTime startTime, DateTime endTime);
        List<CashIo> GetReturnDepartmentSales(DateTime startTime, DateTime endTime);
    }
}
