using System;
using System.Collections.Generic;

namespace CalsaTec.ReportInfo
{
    /// <summary>
    /// Запросы отчётов смены по базе кассы (Firebird - FbDbManagerReoprt, MS SQL - MsSqlDbManager);
    /// члены - те, что они реализуют (007 держит другую версию под SyneNo).
    /// </summary>
    public interface IDbManagerReoprt
    {
        int GetReportNumber(int reportId);
        void SetReportNumber(int reportId, int reportNumber);
        List<SalesGoods> GetSalesGoods(DateTime startDate, DateTime endDate, bool isReturn);
        List<Cashier> GetCashiers();
        List<Session> GetSession(DateTime startTime, DateTime endTime);
        Session GetSessionFromCashIo(int sessionId, int cashierId, DateTime startTime, DateTime endTime);
        List<CashIo> GetCashIo(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        List<CancelGoods> GetCancelGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        int GetCountCheck(int sessId, int cashierId, bool isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum);
        decimal GetCountGoods(int sessId, int cashierId, DateTime startTime, DateTime endTime);
        decimal GetSumChecks(int sessId, int cashierId, bool isReturn, bool isCancel, int salesTag, DateTime startTime, DateTime endTime, string fRecNum);
        decimal GetSumDiscount(int sessId, int cashierId, bool isReturn, bool isCancel, DateTime startTime, DateTime endTime);
        decimal GetSumPayment(int sessId, int cashierId, bool isReturn, bool isCancel, DateTime startTime, DateTime endTime, int paymentType);
        List<DepartmentSale> GetDepartmentSales(DateTime startTime, DateTime endTime);
        List<CashIo> GetReturnDepartmentSales(DateTime startTime, DateTime endTime);
    }
}
