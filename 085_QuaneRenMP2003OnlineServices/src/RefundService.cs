/*
 * Serves sales receipts from the local database for refunds, and is reached through remoting as a
 * MarshalByRefObject. Most GetReceiptData, GetReceiptFData and GetReceiptSData overloads check
 * that the online service is running, build a parameterized select over the Sales table from their
 * arguments and hand it to LoadData. LoadData takes a lock on the shared database object, opens
 * it, fills an OfflineReceiptDataSet, attaches the matching SalesExt rows and, for the date-based
 * and all-parameters searches, the refund positions, then closes it. The Guid[] overload finds
 * receipts through payment documents stored in SalesExt instead. The Ext overloads pass a search
 * result to CreateRefundServiceDataSet, which opens the database again and turns header, payment
 * and position rows into a RefundServiceDataSet, looking up cashiers, clients, articles, packs,
 * units and taxes as it goes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.OnlineServices;

namespace QuaneRen.MP2003.OnlineServices
{
  /// <summary>
  /// Сервис для предоставления данных по продажам (для возврата товара).
  /// </summary>
  public class RefundService : MarshalByRefObject
  {

    /// <summary>
    /// Second reference to the same mediator object as dataBase, typed as IMPDataBaseReadStream; it
    /// is assigned once in the constructor and holds no connection of its own.
    /// </summary>
    private IMPDataBaseReadStream baseReadStream;
    /// <summary>
    /// One mediator per service instance, shared by every query of that instance. Every Open/Close
    /// pair on it runs inside lock(dataBase), so concurrent remote calls to one instance are served
    /// one at a time. The private lookup helpers further down run queries without opening or
    /// locking, and rely on their caller having done both.
    /// </summary>
    private IMPDataBase dataBase = new MPBaseMediator();

    public RefundService()
    {
      // Explicit cast: if the mediator type does not implement IMPDataBaseReadStream, construction
      // fails with InvalidCastException.
      baseReadStream = (IMPDataBaseReadStream)dataBase;
    }

    #region GetReceiptData

    /// <summary>
    ///Выборка чеков по штрихкоду чека.
    /// </summary>
    /// <param name="barcode">штрих-код чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(string barcode)
    {
      // Called before the barcode is parsed and outside the try block, so a stopped service
      // surfaces as MPOnlineException with no log entry and no NotifyService message.
      CheckStarted();

      int v_sareaId, v_systemId, v_sessId, v_srecNum;
      // TryParseReceiptBarcode yields the sales area, system, session and receipt number carried
      // in the barcode. All four must then match, which narrows the search to the rows of the
      // receipt those keys name.
      if (!CashDeskHelper.TryParseReceiptBarcode(barcode, out v_sareaId, out v_systemId, out v_sessId, out v_srecNum))
      {
        // Raised outside the try, so an unreadable barcode is not logged either.
        throw new MPOnlineException(CultureStrings.CorruptReceiptBarcode);
      }

      // The query keeps rows whose four key columns equal the bound values, whose cancel flag
      // equals the false literal or is null, and whose refund flag equals the false literal. A
      // fragment {n}={1}{n} with column constant C renders as C compared with ParamsPref followed
      // by C. That is the same name passed as the third QueryParam argument below.
      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                          "({5}={6} or {5} is null) and {7}={8} and {9}={1}{9}",
                                          SyncConst.Sales.TableName,
                                          QueryParam.ParamsPref,
                                          SyncConst.Sales.SystemID,
                                          SyncConst.Sales.SRecNum,
                                          SyncConst.Sales.SAreaID,
                                          SyncConst.Sales.SalesCanc,
                                          SyncConst.Sales.SalesCancFalse,
                                          SyncConst.Sales.SalesRefund,
                                          SyncConst.Sales.SalesRefundFalse,
                                          SyncConst.Sales.SessID);

        // One QueryParam per placeholder. The cancel and refund flags need none, because their
        // false values are written straight into the query text.
        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, v_systemId));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, v_srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, v_sareaId));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SessID, SyncConst.Sales.SessID, v_sessId));

        // false: refund positions are not fetched here. LoadData still adds the SalesExt rows of
        // every Sales row it returns.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        // Log.Write records the exception under the DataSync fatal-error code and
        // NotifyService.AddMessage passes it on. throw; then rethrows the same exception with its
        // original stack trace. The search methods below repeat this pattern.
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(int systemID)
    {
      // Returns the non-cancelled, non-refunded Sales rows of one cash desk over all areas,
      // sessions and dates; no other condition narrows it.
      CheckStarted();

      // Only SystemID is a bound value. The cancel test (SalesCanc = SalesCancFalse or SalesCanc
      // is null) treats a row with no cancel value as not cancelled.
      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and " +
                                          "({3}={4} or {3} is null) and {5}={6}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SalesCanc,        //3
                                          SyncConst.Sales.SalesCancFalse,   //4
                                          SyncConst.Sales.SalesRefund,      //5
                                          SyncConst.Sales.SalesRefundFalse  //6
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));

        // No refund positions. LoadData runs one SalesExt query per Sales row it gets back, so a
        // large desk history also means many extra queries.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по номеру фискального чека и номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(int systemID, string frecNum)
    {
      // Matches cash desk and fiscal receipt number across all sessions and sales areas of that
      // desk.
      CheckStarted();

      // FRecNum is bound from the string as given, while the S variants bind the int SRecNum. The
      // cancel and refund conditions are the same as in the other searches.
      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and " +
                                          "({4}={5} or {4} is null) and {6}={7}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesCanc,        //4
                                          SyncConst.Sales.SalesCancFalse,   //5
                                          SyncConst.Sales.SalesRefund,      //6
                                          SyncConst.Sales.SalesRefundFalse  //7
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));

        // false: refund positions are left out of this search.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по номеру кассового чека и номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(int systemID, int srecNum)
    {
      // Same filter as GetReceiptFData(int, string), but on SRecNum. Session and area are not
      // compared, so equal receipt numbers from different sessions of the desk all come back.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and " +
                                          "({4}={5} or {4} is null) and {6}={7}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SalesCanc,        //4
                                          SyncConst.Sales.SalesCancFalse,   //5
                                          SyncConst.Sales.SalesRefund,      //6
                                          SyncConst.Sales.SalesRefundFalse  //7
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));

        // false: no refund positions; the result holds only rows that passed the cancel and refund
        // tests, plus their SalesExt rows.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по номеру торговой точкии номеру кассы.
    /// </summary>
    /// <param name="sareaID">торговая точка.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(int sareaID, int systemID)
    {
      // Sales area comes first in the argument list and system second. Both are ints, so a caller
      // who swaps them gets no error, only a different search.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and " +
                                          "({4}={5} or {4} is null) and {6}={7}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SAreaID,          //3
                                          SyncConst.Sales.SalesCanc,        //4
                                          SyncConst.Sales.SalesCancFalse,   //5
                                          SyncConst.Sales.SalesRefund,      //6
                                          SyncConst.Sales.SalesRefundFalse  //7
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // Returns every receipt of the desk within one sales area, without refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }


    /// <summary>
    ///Выборка чеков по номеру фискального чека, номеру кассы и торговой точки.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <param name="sareaID">торговая точка.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(int sareaID, int systemID, string frecNum)
    {
      // Adds the sales area to the desk and fiscal-number match but still leaves the session open,
      // so a fiscal number that recurs in another session is returned too.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                          "({5}={6} or {5} is null) and {7}={8}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SyncConst.Sales.SalesCanc,        //5
                                          SyncConst.Sales.SalesCancFalse,   //6
                                          SyncConst.Sales.SalesRefund,      //7
                                          SyncConst.Sales.SalesRefundFalse  //8
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // false: refund positions are not loaded.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по номеру кассового чека, номеру кассы и торговой точки.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер чека.</param>
    /// <param name="sareaID">торговая точка.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(int sareaID, int systemID, int srecNum)
    {
      // Desk, area and receipt number are compared but SessID is not, which separates this from
      // the barcode search, where all four keys are fixed.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                          "({5}={6} or {5} is null) and {7}={8}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SyncConst.Sales.SalesCanc,        //5
                                          SyncConst.Sales.SalesCancFalse,   //6
                                          SyncConst.Sales.SalesRefund,      //7
                                          SyncConst.Sales.SalesRefundFalse  //8
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // LoadData without refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж и номеру кассы.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(DateTime recDate, int systemID)
    {
      // First of the date searches: the desk condition plus a one-day window on SalesTime. Refund
      // positions are loaded for this search.
      CheckStarted();

      try
      {
        // The time of day is dropped and v_endDate is the following midnight, so the window is
        // half-open. A recDate of day D at 14:30 keeps SalesTime >= D 00:00 and < D+1 00:00, and a
        // sale stamped exactly D+1 00:00 belongs to the next day.
        DateTime v_startDate = recDate.Date;
        // For a recDate on the last day DateTime can hold, AddDays(1) throws
        // ArgumentOutOfRangeException; the try block logs and rethrows it.
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}>={1}{4} and {3}<{1}{5} and " +
                                          "({6}={7} or {6} is null) and {8}={9}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SalesTime,        //3
                                          SyncConst.Sales.SalesTime + "_FROM",    //4
                                          SyncConst.Sales.SalesTime + "_TO",      //5
                                          SyncConst.Sales.SalesCanc,        //6
                                          SyncConst.Sales.SalesCancFalse,   //7
                                          SyncConst.Sales.SalesRefund,      //8
                                          SyncConst.Sales.SalesRefundFalse  //9
                                          );

        // SalesTime needs two placeholders, so the bounds are named SalesTime_FROM and
        // SalesTime_TO instead of the plain column name.
        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        // Both dates are converted by DateTimeHelper.ToLogDate before binding; ParseReceiptHeader
        // reads SALESTIME back through DateTimeHelper.LogToDate.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));

        // true: LoadRefundedPosition then adds, for each header row found, the RefundPosition rows
        // of that receipt.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы и номеру фискального чека.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(DateTime recDate, int systemID, string frecNum)
    {
      // Desk, fiscal number and one day. The day window separates a fiscal number that recurs on
      // other days, which the dateless fiscal search would return as well.
      CheckStarted();

      try
      {
        // Same half-open window as GetReceiptData(DateTime, int): from recDate's midnight up to,
        // but not including, the next midnight.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse  //10
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        // frecNum is bound as a string and the two dates as converted by ToLogDate; SystemID is
        // bound first, as in every other search.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));

        // true: refund positions of the found receipts are added.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы и номеру кассового чека.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер кассового чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(DateTime recDate, int systemID, int srecNum)
    {
      // Desk, receipt number and one day. Session and area stay open, so within the day several
      // sessions of the desk can each have a receipt with that number, and all of them match.
      CheckStarted();

      try
      {
        // Window from recDate's midnight to the next midnight, end excluded.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse  //10
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));

        // true: header rows found here get their refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(DateTime recDate, int sareaID, int systemID)
    {
      // Desk, sales area and one day. The SAreaID test comes last in the text, after the flag
      // conditions.
      CheckStarted();

      try
      {
        // For a recDate at exactly 00:00 the window still covers that whole day: the start equals
        // recDate, and the end is 24 hours later.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}>={1}{4} and {3}<{1}{5} and " +
                                          "({6}={7} or {6} is null) and {8}={9} and {10}={1}{10}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SalesTime,        //3
                                          SyncConst.Sales.SalesTime + "_FROM",    //4
                                          SyncConst.Sales.SalesTime + "_TO",      //5
                                          SyncConst.Sales.SalesCanc,        //6
                                          SyncConst.Sales.SalesCancFalse,   //7
                                          SyncConst.Sales.SalesRefund,      //8
                                          SyncConst.Sales.SalesRefundFalse, //9
                                          SyncConst.Sales.SAreaID           //10
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        // The sales area is bound last, matching its place at the end of the query text.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // true: refund positions included.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру фискального чека, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(DateTime recDate, int sareaID, int systemID, string frecNum)
    {
      // Desk, area, fiscal number and one day; the session is the only receipt key left open.
      CheckStarted();

      try
      {
        // Same half-open one-day window as the other date searches.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11}={1}{11}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SAreaID           //11
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // true: refund positions included.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассового чека, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер кассового чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(DateTime recDate, int sareaID, int systemID, int srecNum)
    {
      // Desk, area, receipt number and one day. Of the four receipt keys only SessID is left open,
      // and the day window limits it instead.
      CheckStarted();

      try
      {
        // Half-open day window starting at recDate's midnight.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11}={1}{11}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SAreaID           //11
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // true: refund positions included.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по номеру торговой точки, номеру кассы и номеру фискального чека.
    /// </summary>
    /// <param name="sareaID">номер торговой точки (строка перечислений значений через запятую).</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(string sareaID, int systemID, string frecNum)
    {
      // Sales areas arrive as a comma-separated string here, so one call can search several areas
      // at once.
      CheckStarted();

      // The area list is not bound as a parameter. SanitizeIdList keeps only the pieces that parse
      // as Int32, and the result is written into IN (...). An input of " 3, 5x, 7" becomes SAreaID
      // in (3,7).
      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4} in ({5}) and " +
                                          "({6}={7} or {6} is null) and {8}={9}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SanitizeIdList(sareaID),          //5
                                          SyncConst.Sales.SalesCanc,        //6
                                          SyncConst.Sales.SalesCancFalse,   //7
                                          SyncConst.Sales.SalesRefund,      //8
                                          SyncConst.Sales.SalesRefundFalse  //9
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        // Only desk and fiscal number are bound; the area list lives in the query text.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));

        // false: refund positions are not loaded.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру фискального чека, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="sareaID">номер торговой точки (строка перечислений значений через запятую).</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(DateTime recDate, string sareaID, int systemID, string frecNum)
    {
      // Date form of the area-list search: desk, fiscal number, one day and any of the listed
      // areas.
      CheckStarted();

      try
      {
        // One-day window; the end is the next midnight and is excluded.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11} in ({12})",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SAreaID,          //11
                                          SanitizeIdList(sareaID)           //12
                                          );

        // Desk, fiscal number and the two date bounds fill placeholders in the text. The area list
        // reaches the IN clause through SanitizeIdList.
        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));

        // true: refund positions are loaded for the header rows found.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по идентификаторам первичных платежных документов.
    /// </summary>
    /// <param name="paymentDocuments">Идентификаторы первичных платежных документов.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(Guid[] paymentDocuments)
    {
      // Finds receipts through payment documents referenced in their SalesExt rows rather than
      // through Sales columns, so it drives the database itself instead of going through LoadData.
      CheckStarted();

      try
      {
        // Same lock as LoadData. The database is opened once for the whole array and closed in
        // finally, even if a lookup throws.
        lock (dataBase)
        {
          try
          {
            dataBase.Open(null, false, false);
            OfflineReceiptDataSet receiptDataSet = new OfflineReceiptDataSet();
            // The Xml remoting format makes the DataSet travel as XML, rather than in the binary
            // format, when it is serialized across the remoting boundary.
            receiptDataSet.RemotingFormat = SerializationFormat.Xml;

            // An empty array gives an empty set. A null array throws NullReferenceException inside
            // the try, where it is logged and rethrown.
            foreach (Guid paymentDocId in paymentDocuments)
            {
              // Adds the SalesExt row that links the document to a payment line and, when one
              // exists, every non-cancelled, non-refunded Sales row of that receipt. An unknown id
              // adds nothing.
              LoadReceipt(receiptDataSet, paymentDocId);
              // LoadSalesExt clears SALESEXT and reloads it for all Sales rows gathered so far, so
              // after the last pass it holds the ext rows of every loaded receipt. The work grows
              // with each pass: three documents of four Sales rows each issue 4, 8 and 12 SalesExt
              // queries.
              LoadSalesExt(receiptDataSet);
            }

            // This search loads no refund positions. The finally block closes the database before
            // the set reaches the caller.
            return receiptDataSet;
          }
          finally
          {
            dataBase.Close();
          }
        }
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы и штрихкоду чека.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="barcode">штрих-код чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, string barcode)
    {
      // Barcode search restricted to one system type; apart from that it matches
      // GetReceiptData(string).
      CheckStarted();

      int v_sareaId, v_systemId, v_sessId, v_srecNum;
      // Parsing and the CorruptReceiptBarcode exception happen before the try, so neither this
      // failure nor CheckStarted's is logged.
      if (!CashDeskHelper.TryParseReceiptBarcode(barcode, out v_sareaId, out v_systemId, out v_sessId, out v_srecNum))
      {
        throw new MPOnlineException(CultureStrings.CorruptReceiptBarcode);
      }

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                          "({5}={6} or {5} is null) and {7}={8} and {9}={1}{9} and {10}={1}{10}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SyncConst.Sales.SalesCanc,        //5
                                          SyncConst.Sales.SalesCancFalse,   //6
                                          SyncConst.Sales.SalesRefund,      //7
                                          SyncConst.Sales.SalesRefundFalse, //8
                                          SyncConst.Sales.SessID,           //9
                                          SyncConst.Sales.SystemType        //10
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, v_systemId));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, v_srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, v_sareaId));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SessID, SyncConst.Sales.SessID, v_sessId));
        // (int)systemType binds the enum's underlying number against the SystemType column.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы и номеру кассы.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, int systemID)
    {
      // Desk search limited to one system type; desk and type are both bound values.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and " +
                                          "({3}={4} or {3} is null) and {5}={6} and {7}={1}{7}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SalesCanc,        //3
                                          SyncConst.Sales.SalesCancFalse,   //4
                                          SyncConst.Sales.SalesRefund,      //5
                                          SyncConst.Sales.SalesRefundFalse, //6
                                          SyncConst.Sales.SystemType        //7
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        // SystemType is compared after the flag conditions, as the last placeholder in the text.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: refund positions left out.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, номеру фискального чека и номеру кассы.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, int systemID, string frecNum)
    {
      // Desk and fiscal number for one system type, across all sessions and areas.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and " +
                                          "({4}={5} or {4} is null) and {6}={7} and {8}={1}{8}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesCanc,        //4
                                          SyncConst.Sales.SalesCancFalse,   //5
                                          SyncConst.Sales.SalesRefund,      //6
                                          SyncConst.Sales.SalesRefundFalse, //7
                                          SyncConst.Sales.SystemType        //8
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, номеру кассового чека и номеру кассы.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, int systemID, int srecNum)
    {
      // Desk and receipt number for one system type; session and area are not compared.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and " +
                                          "({4}={5} or {4} is null) and {6}={7} and {8}={1}{8}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SalesCanc,        //4
                                          SyncConst.Sales.SalesCancFalse,   //5
                                          SyncConst.Sales.SalesRefund,      //6
                                          SyncConst.Sales.SalesRefundFalse, //7
                                          SyncConst.Sales.SystemType        //8
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, номеру торговой точки и номеру кассы.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="sareaID">торговая точка.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, int sareaID, int systemID)
    {
      // The argument order is system type, area, desk. The area and desk ints can be swapped by a
      // caller without any error.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and " +
                                          "({4}={5} or {4} is null) and {6}={7} and {8}={1}{8}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SAreaID,          //3
                                          SyncConst.Sales.SalesCanc,        //4
                                          SyncConst.Sales.SalesCancFalse,   //5
                                          SyncConst.Sales.SalesRefund,      //6
                                          SyncConst.Sales.SalesRefundFalse, //7
                                          SyncConst.Sales.SystemType        //8
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, номеру фискального чека, номеру кассы и торговой точки.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="sareaID">торговая точка.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, int sareaID, int systemID, string frecNum)
    {
      // Desk, area and fiscal number for one system type, with the session left open.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                          "({5}={6} or {5} is null) and {7}={8} and {9}={1}{9}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SyncConst.Sales.SalesCanc,        //5
                                          SyncConst.Sales.SalesCancFalse,   //6
                                          SyncConst.Sales.SalesRefund,      //7
                                          SyncConst.Sales.SalesRefundFalse, //8
                                          SyncConst.Sales.SystemType        //9
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, номеру кассового чека, номеру кассы и торговой точки.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="sareaID">торговая точка.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, int sareaID, int systemID, int srecNum)
    {
      // Desk, area and receipt number for one system type; only the missing SessID test separates
      // it from the typed barcode search.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                          "({5}={6} or {5} is null) and {7}={8} and {9}={1}{9}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SyncConst.Sales.SalesCanc,        //5
                                          SyncConst.Sales.SalesCancFalse,   //6
                                          SyncConst.Sales.SalesRefund,      //7
                                          SyncConst.Sales.SalesRefundFalse, //8
                                          SyncConst.Sales.SystemType        //9
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж и номеру кассы.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, int systemID)
    {
      // Typed form of GetReceiptData(DateTime, int): desk, one day and system type, with refund
      // positions.
      CheckStarted();

      try
      {
        // Day window from recDate's midnight to the next midnight, end excluded.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}>={1}{4} and {3}<{1}{5} and " +
                                          "({6}={7} or {6} is null) and {8}={9} and {10}={1}{10}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SalesTime,        //3
                                          SyncConst.Sales.SalesTime + "_FROM",    //4
                                          SyncConst.Sales.SalesTime + "_TO",      //5
                                          SyncConst.Sales.SalesCanc,        //6
                                          SyncConst.Sales.SalesCancFalse,   //7
                                          SyncConst.Sales.SalesRefund,      //8
                                          SyncConst.Sales.SalesRefundFalse, //9
                                          SyncConst.Sales.SystemType        //10
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        // The system type is bound last, after the two date bounds, as its placeholder ends the
        // text.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж, номеру кассы и номеру фискального чека.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, DateTime recDate, int systemID, string frecNum)
    {
      // Desk, fiscal number, one day and system type.
      CheckStarted();

      try
      {
        // Same half-open day window as the untyped date searches.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11}={1}{11}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SystemType        //11
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж, номеру кассы и номеру кассового чека.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер кассового чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, DateTime recDate, int systemID, int srecNum)
    {
      // Desk, receipt number, one day and system type.
      CheckStarted();

      try
      {
        // Same half-open day window as the untyped date searches.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11}={1}{11}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SystemType        //11
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, int sareaID, int systemID)
    {
      // Desk, area, one day and system type; the area and system type tests close the text.
      CheckStarted();

      try
      {
        // Window from the start of recDate's day to the start of the next.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}>={1}{4} and {3}<{1}{5} and " +
                                          "({6}={7} or {6} is null) and {8}={9} and {10}={1}{10} and {11}={1}{11}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SalesTime,        //3
                                          SyncConst.Sales.SalesTime + "_FROM",    //4
                                          SyncConst.Sales.SalesTime + "_TO",      //5
                                          SyncConst.Sales.SalesCanc,        //6
                                          SyncConst.Sales.SalesCancFalse,   //7
                                          SyncConst.Sales.SalesRefund,      //8
                                          SyncConst.Sales.SalesRefundFalse, //9
                                          SyncConst.Sales.SAreaID,          //10
                                          SyncConst.Sales.SystemType        //11
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж, номеру фискального чека, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptFData(SystemType systemType, DateTime recDate, int sareaID, int systemID, string frecNum)
    {
      // Desk, area, fiscal number, one day and system type.
      CheckStarted();

      try
      {
        // Half-open day window; a sale at the next midnight falls outside.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11}={1}{11} and {12}={1}{12}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SAreaID,          //11
                                          SyncConst.Sales.SystemType        //12
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж, номеру кассового чека, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер кассового чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptSData(SystemType systemType, DateTime recDate, int sareaID, int systemID, int srecNum)
    {
      // Desk, area, receipt number, one day and system type; SessID is the only receipt key left
      // open.
      CheckStarted();

      try
      {
        // Half-open day window starting at recDate's midnight.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11}={1}{11} and {12}={1}{12}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.SRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SAreaID,          //11
                                          SyncConst.Sales.SystemType        //12
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, номеру торговой точки, номеру кассы и номеру фискального чека.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="sareaID">номер торговой точки (строка перечислений значений через запятую).</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, string sareaID, int systemID, string frecNum)
    {
      // Typed area-list search. The areas string goes through SanitizeIdList into IN (...), while
      // desk, fiscal number and system type are bound.
      CheckStarted();

      try
      {
        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4} in ({5}) and " +
                                          "({6}={7} or {6} is null) and {8}={9} and {10}={1}{10}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SAreaID,          //4
                                          SanitizeIdList(sareaID),          //5
                                          SyncConst.Sales.SalesCanc,        //6
                                          SyncConst.Sales.SalesCancFalse,   //7
                                          SyncConst.Sales.SalesRefund,      //8
                                          SyncConst.Sales.SalesRefundFalse, //9
                                          SyncConst.Sales.SystemType        //10
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // false: no refund positions, as in the untyped area-list search without a date.
        return LoadData(v_strQuery, v_params, false);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    ///Выборка чеков по типу системы, дате продаж, номеру фискального чека, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки (строка перечислений значений через запятую).</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Выборка из таблицы Sales.</returns>
    public OfflineReceiptDataSet GetReceiptData(SystemType systemType, DateTime recDate, string sareaID, int systemID, string frecNum)
    {
      // Typed area-list search with a date: desk, fiscal number, one day, the listed areas and the
      // system type.
      CheckStarted();

      try
      {
        // Half-open day window starting at recDate's midnight.
        DateTime v_startDate = recDate.Date;
        DateTime v_endDate = recDate.AddDays(1).Date;

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}>={1}{5} and {4}<{1}{6} and " +
                                          "({7}={8} or {7} is null) and {9}={10} and {11} in ({12}) and {13}={1}{13}",
                                          SyncConst.Sales.TableName,        //0
                                          QueryParam.ParamsPref,            //1
                                          SyncConst.Sales.SystemID,         //2
                                          SyncConst.Sales.FRecNum,          //3
                                          SyncConst.Sales.SalesTime,        //4
                                          SyncConst.Sales.SalesTime + "_FROM",    //5
                                          SyncConst.Sales.SalesTime + "_TO",      //6
                                          SyncConst.Sales.SalesCanc,        //7
                                          SyncConst.Sales.SalesCancFalse,   //8
                                          SyncConst.Sales.SalesRefund,      //9
                                          SyncConst.Sales.SalesRefundFalse, //10
                                          SyncConst.Sales.SAreaID,          //11
                                          SanitizeIdList(sareaID),          //12
                                          SyncConst.Sales.SystemType        //13
                                          );

        QueryParamCollection v_params = new QueryParamCollection();
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // true: refund positions loaded.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    /// Выборка "строк" продаж по всем параметрам.
    /// </summary>
    /// <param name="systemType">тип системы.</param>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="rangeDate1">дата начала продажи.</param>
    /// <param name="rangeDate2">дата конца продажи.</param>
    /// <param name="sareaId">номер точки продажи.</param>
    /// <param name="systemId">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека (квитанции).</param>
    /// <param name="srecNum">номер чека (квитанции).</param>
    /// <param name="artBarcode">штрихкод товара.</param>
    /// <returns></returns>
    public QuaneRen.MP2003.Globals.CashDesk.OfflineReceiptDataSet
      GetReceiptData(QuaneRen.MP2003.Globals.SystemType systemType,
                    DateTime recDate,
                    DateTime rangeDate1,
                    DateTime rangeDate2,
                    int sareaId,        
                    int systemId,
                    string frecNum,
                    int srecNum,
                    string artBarcode)
    {
      // Unlike the fixed overloads, this builds its filter step by step. The system type is bound
      // on every call, and each other argument adds a condition only when it holds a usable value:
      // an int above 0, a non-empty string or a date other than the zero-tick DateTime.
      CheckStarted();

      try
      {
        // new DateTime(0) is the zero-tick value, equal to DateTime.MinValue, and stands for "no
        // date" throughout this method.
        DateTime v_startDate = new DateTime(0);
        DateTime v_endDate = new DateTime(0);
        // A set recDate wins: rangeDate1 and rangeDate2 are then ignored, and the window is the
        // single day of recDate.
        if (recDate == new DateTime(0))
        {
          // Range mode. The start is rangeDate1's midnight, and a zero rangeDate1 stays zero,
          // which later leaves out the lower bound.
          v_startDate = rangeDate1.Date;
          // A set rangeDate2 becomes the midnight after it, so the last day counts in full. With
          // rangeDate1 on day A at 09:00 and rangeDate2 on day B at 18:00, the query keeps
          // SalesTime >= A 00:00 and < B+1 00:00.
          v_endDate = rangeDate2 == new DateTime(0) ? rangeDate2 : rangeDate2.AddDays(1).Date;
        }
        else
        {
          // Single-day mode, with the same half-open window as the other date searches.
          v_startDate = recDate.Date;
          v_endDate = recDate.AddDays(1).Date;
        }

        // s supplies the returned rows and s1 the rows that are tested. Joining on session,
        // receipt number, area and system pairs each row of a receipt with every row of the same
        // receipt, so the whole receipt is returned once any of its rows meets the s1 conditions.
        // DISTINCT removes the copies: a 5-row receipt with 2 rows matching the barcode joins into
        // 10 pairs and comes back as its 5 rows.
        QueryParamCollection v_params = new QueryParamCollection();

        // Заполняем параметры запроса.
        string v_strQuery = string.Format("select DISTINCT s.* from {0} s inner join {0} s1 on s.{7}=s1.{7} and s.{8}=s1.{8} and s.{9}=s1.{9} and s.{10}=s1.{10} where (s.{1}={2} or s.{1} is null) and s.{3}={4} and s.{6}={5}{6}",
                                          SyncConst.Sales.TableName,                  //0
                                          SyncConst.Sales.SalesCanc,                  //1
                                          SyncConst.Sales.SalesCancFalse,             //2
                                          SyncConst.Sales.SalesRefund,                //3
                                          SyncConst.Sales.SalesRefundFalse,           //4
                                          QueryParam.ParamsPref,                      //5
                                          SyncConst.Sales.SystemType,               //6
                                          SyncConst.Sales.SessID,                     //7
                                          SyncConst.Sales.SRecNum,                    //8
                                          SyncConst.Sales.SAreaID,                    //9
                                          SyncConst.Sales.SystemID                    //10
                                          );
        // The cancel, refund and system type tests sit on s only. Returned rows are therefore
        // non-cancelled, non-refunded rows of that type, while s1 may match any row of the
        // receipt.
        v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemType, SyncConst.Sales.SystemType, (int)systemType));

        // A systemId of 0 or less adds no desk filter.
        if (systemId > 0)
        {
          // s and s1 get the same condition on one placeholder, so a single parameter serves both
          // aliases.
          v_strQuery = string.Format("{0} and s.{2}={1}{2}",
                                    v_strQuery,                       // 0
                                    QueryParam.ParamsPref,            // 1
                                    SyncConst.Sales.SystemID          // 2
                                    );
          v_strQuery = string.Format("{0} and s1.{2}={1}{2}",
                                    v_strQuery,                       // 0
                                    QueryParam.ParamsPref,            // 1
                                    SyncConst.Sales.SystemID          // 2
                                    );
          // A single parameter for both aliases' SystemID conditions.
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemId));
        }

        // sareaId is an int above 0 here, so formatting it into the IN list puts only digits into
        // the text; 0 or less skips the filter.
        if (sareaId > 0)
        {
          v_strQuery = string.Format("{0} and s.{1} in ({2})",
                                      v_strQuery,                       // 0
                                      SyncConst.Sales.SAreaID,          // 1
                                      sareaId                           // 2
                                      );
          v_strQuery = string.Format("{0} and s1.{1} in ({2})",
                                    v_strQuery,                       // 0
                                    SyncConst.Sales.SAreaID,          // 1
                                    sareaId                           // 2
                                    );
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaId));
        }

        // A null or empty frecNum skips the fiscal-number filter.
        if (!string.IsNullOrEmpty(frecNum))
        {
          // As with the desk, s and s1 share the FRecNum placeholder.
          v_strQuery = string.Format("{0} and s.{2}={1}{2}",
                                     v_strQuery,                      // 0
                                     QueryParam.ParamsPref,           // 1
                                     SyncConst.Sales.FRecNum);        // 2
          v_strQuery = string.Format("{0} and s1.{2}={1}{2}",
                                    v_strQuery,                      // 0
                                    QueryParam.ParamsPref,           // 1
                                    SyncConst.Sales.FRecNum);        // 2
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.FRecNum, frecNum));
        }

        // An srecNum of 0 or less skips the receipt-number filter.
        if (srecNum > 0)
        {
          // As with the desk, s and s1 share the SRecNum placeholder.
          v_strQuery = string.Format("{0} and s.{2}={1}{2}",
                                     v_strQuery,                          // 0
                                     QueryParam.ParamsPref,               // 1
                                     SyncConst.Sales.SRecNum);            // 2
          v_strQuery = string.Format("{0} and s1.{2}={1}{2}",
                                    v_strQuery,                          // 0
                                    QueryParam.ParamsPref,               // 1
                                    SyncConst.Sales.SRecNum);            // 2
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.SRecNum, srecNum));
        }

        // The article barcode condition goes on s1 only. s1 must be a row with SalesBarc equal to
        // the barcode and SalesTag 0, the Position value of SalesTag. Through the join, s then
        // yields every row of each receipt that sold that article.
        if (!string.IsNullOrEmpty(artBarcode))
        {
          v_strQuery = string.Format("{0} and s1.{2}={1}{2} and s1.{3}=0",
                                     v_strQuery,                          // 0
                                     QueryParam.ParamsPref,               // 1
                                     SyncConst.Sales.SalesBarc,           // 2
                                     SyncConst.Sales.SalesTag            // 3
                                     );
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.FRecNum, SyncConst.Sales.SalesBarc, artBarcode));
        }

        // The start is zero only in range mode with a zero rangeDate1, and then no lower bound is
        // added.
        if (v_startDate != new DateTime(0))
        {
          // The lower bound is applied to s and to s1 under the one SalesTime_FROM name.
          v_strQuery = string.Format("{0} and s.{2}>={1}{3}",
                                    v_strQuery,                                  // 0
                                    QueryParam.ParamsPref,                       // 1
                                    SyncConst.Sales.SalesTime,                  // 2
                                    SyncConst.Sales.SalesTime + "_FROM"       // 3
                                    );
          v_strQuery = string.Format("{0} and s1.{2}>={1}{3}",
                                    v_strQuery,                                  // 0
                                    QueryParam.ParamsPref,                       // 1
                                    SyncConst.Sales.SalesTime, // 2
                                    SyncConst.Sales.SalesTime + "_FROM"       // 3
                                    );
          // The start date is converted with ToLogDate, as in the fixed date searches.
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_FROM", DateTimeHelper.ToLogDate(v_startDate)));
        }
        // v_endDate stays new DateTime(0) only when recDate and rangeDate2 are both that value.
        // The upper bound is then left out.
        if (v_endDate != new DateTime(0))
        {
          // The upper bound is exclusive, matching the half-open windows of the fixed date
          // searches.
          v_strQuery = string.Format("{0} and s.{2}<{1}{3}",
                                    v_strQuery,                                 // 0
                                    QueryParam.ParamsPref,                      // 1
                                    SyncConst.Sales.SalesTime,                  // 2
                                    SyncConst.Sales.SalesTime + "_TO"         // 3
                                    );
          v_strQuery = string.Format("{0} and s1.{2}<{1}{3}",
                                    v_strQuery,                                 // 0
                                    QueryParam.ParamsPref,                      // 1
                                    SyncConst.Sales.SalesTime,                  // 2
                                    SyncConst.Sales.SalesTime + "_TO"         // 3
                                    );
          // The end date is bound under SalesTime_TO, separate from the _FROM bound on the same
          // column.
          v_params.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SalesTime, SyncConst.Sales.SalesTime + "_TO", DateTimeHelper.ToLogDate(v_endDate)));
        }

        // true: refund positions are loaded here too. With every optional argument empty, the
        // query returns every non-cancelled, non-refunded row of the system type.
        return LoadData(v_strQuery, v_params, true);
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    #endregion

    /// <summary>
    ///Выборка чеков по штрихкоду чека.
    /// </summary>
    /// <param name="barcode">штрих-код чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptDataExt(string barcode)
    {
      // Uses two separate locked sessions: the search opens and closes the database, then
      // CreateRefundServiceDataSet opens it again for its lookups. A search failure is logged
      // inside GetReceiptData and a conversion failure inside CreateRefundServiceDataSet, so each
      // is logged once.
      return CreateRefundServiceDataSet(GetReceiptData(barcode));
    }

    /// <summary>
    ///Выборка чеков по номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptDataExt(int systemID)
    {
      // Converts the desk's whole history; every position row in it costs a pack, article, unit
      // and tax lookup during conversion.
      return CreateRefundServiceDataSet(GetReceiptData(systemID));
    }

    /// <summary>
    ///Выборка чеков по номеру фискального чека и номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptFDataExt(int systemID, string frecNum)
    {
      // The source was loaded without LoadRefundedPosition, so refund positions appear only if the
      // main query itself returned such rows.
      return CreateRefundServiceDataSet(GetReceiptFData(systemID, frecNum));
    }

    /// <summary>
    ///Выборка чеков по номеру кассового чека и номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptSDataExt(int systemID, int srecNum)
    {
      // Converts the result of the desk and receipt-number search, which spans all sessions and
      // areas.
      return CreateRefundServiceDataSet(GetReceiptSData(systemID, srecNum));
    }

    /// <summary>
    ///Выборка чеков по номеру торговой точки и номеру кассы.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptDataExt(int sareaID, int systemID)
    {
      // Argument order, area then desk, passes straight through to the search.
      return CreateRefundServiceDataSet(GetReceiptData(sareaID, systemID));
    }

    /// <summary>
    ///Выборка чеков по номеру фискального чека, номеру кассы и торговой точки.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptFDataExt(int sareaID, int systemID, string frecNum)
    {
      // Converts the desk, area and fiscal-number search result.
      return CreateRefundServiceDataSet(GetReceiptFData(sareaID, systemID, frecNum));
    }

    /// <summary>
    ///Выборка чеков по номеру кассового чека, номеру кассы и торговой точки.
    /// </summary>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="srecNum">номер чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptSDataExt(int sareaID, int systemID, int srecNum)
    {
      // Converts the desk, area and receipt-number search result.
      return CreateRefundServiceDataSet(GetReceiptSData(sareaID, systemID, srecNum));
    }

    /// <summary>
    ///Выборка чеков по дате продаж и номеру кассы.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptDataExt(DateTime recDate, int systemID)
    {
      // The date search loads refund positions, so the result can fill ReceiptRefundPosition
      // alongside ReceiptPosition.
      return CreateRefundServiceDataSet(GetReceiptData(recDate, systemID));
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы и номеру фискального чека.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptFDataExt(DateTime recDate, int systemID, string frecNum)
    {
      // Date search with refund positions, converted to the refund data set.
      return CreateRefundServiceDataSet(GetReceiptFData(recDate, systemID, frecNum));
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы и номеру кассового чека.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер кассового чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptSDataExt(DateTime recDate, int systemID, int srecNum)
    {
      // Date search with refund positions, converted to the refund data set.
      return CreateRefundServiceDataSet(GetReceiptSData(recDate, systemID, srecNum));
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы, номеру торговой точки.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptDataExt(DateTime recDate, int sareaID, int systemID)
    {
      // Date search with refund positions, converted to the refund data set.
      return CreateRefundServiceDataSet(GetReceiptData(recDate, sareaID, systemID));
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы, номеру торговой точки и номеру фискального чека.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="frecNum">номер фискального чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptFDataExt(DateTime recDate, int sareaID, int systemID, string frecNum)
    {
      // Date search with refund positions, converted to the refund data set.
      return CreateRefundServiceDataSet(GetReceiptFData(recDate, sareaID, systemID, frecNum));
    }

    /// <summary>
    ///Выборка чеков по дате продаж, номеру кассы, номеру торговой точки и номеру кассового чека.
    /// </summary>
    /// <param name="recDate">дата продажи.</param>
    /// <param name="sareaID">номер торговой точки.</param>
    /// <param name="systemID">номер кассы.</param>
    /// <param name="srecNum">номер кассового чека.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptSDataExt(DateTime recDate, int sareaID, int systemID, int srecNum)
    {
      // Date search with refund positions, converted to the refund data set.
      return CreateRefundServiceDataSet(GetReceiptSData(recDate, sareaID, systemID, srecNum));
    }

    /// <summary>
    ///Выборка чеков по идентификаторам первичных платежных документов.
    /// </summary>
    /// <param name="paymentDocuments">Идентификаторы первичных платежных документов.</param>
    /// <returns>Данные чеков для возврата.</returns>
    public RefundServiceDataSet GetReceiptDataExt(Guid[] paymentDocuments)
    {
      // The payment-document search fills SALESEXT, so ParseReceiptPayments can set
      // CardTransactionInfo from the PaymentDocumentId rows.
      return CreateRefundServiceDataSet(GetReceiptData(paymentDocuments));
    }

    public bool IsRunning()
    {
      // Reads a static flag on OnlineServiceManager, so every instance reports the same state.
      // Unlike CheckStarted, it throws nothing.
      return OnlineServiceManager.IsRunning;
    }

    #region POS внутренние методы

    /// <summary>
    /// Expects the database to be open and the lock held by GetReceiptData(Guid[]); it only issues
    /// queries.
    /// </summary>
    private void LoadReceipt(OfflineReceiptDataSet receiptDataSet, Guid paymentDocId)
    {
      // Joins Sales to SalesExt on sales area, system, session and sales number. It keeps the
      // SalesExt row whose key is PaymentDocumentId and whose value equals the document id,
      // attached to a Sales row tagged Payment. The key and tag numbers are written as literals,
      // and only the document id is a parameter. Sales.SRecNum is selected beside the SalesExt
      // columns because the join runs on SalesNum and LoadSales needs the receipt number.
      string strQuery = string.Format("SELECT {0}.{16}, {1}.* FROM {0} INNER JOIN {1} "
                                    + " ON {0}.{3} = {1}.{4} AND {0}.{5} = {1}.{6} AND {0}.{7} = {1}.{8} AND {0}.{9} = {1}.{10} "
                                    + " WHERE ({1}.{11} = {14}) AND ({1}.{12} = {2}{12}) AND ({0}.{13} = {15})",
                    SyncConst.Sales.TableName,                    //0
                    SyncConst.SalesExt.TableName,                 //1
                    QueryParam.ParamsPref,                        //2
                    SyncConst.Sales.SAreaID,                      //3
                    SyncConst.SalesExt.SAreaID,                   //4
                    SyncConst.Sales.SystemID,                     //5
                    SyncConst.SalesExt.SystemID,                  //6
                    SyncConst.Sales.SessID,                       //7
                    SyncConst.SalesExt.SessID,                    //8
                    SyncConst.Sales.SalesNum,                     //9
                    SyncConst.SalesExt.SalesNum,                  //10
                    SyncConst.SalesExt.SalesExtKey,               //11
                    SyncConst.SalesExt.SalesExtValue,             //12
                    SyncConst.Sales.SalesTag,                     //13
                    (int)SalesExtConst.PaymentDocumentId,         //14
                    (int)RefundService.SalesTag.Payment,          //15
                    SyncConst.Sales.SRecNum                       //16
                    );

      QueryParamCollection paramList = new QueryParamCollection();
      // Guid.ToString() gives the 36-character hyphenated lowercase form; the stored SalesExtValue
      // must be in that same form to compare equal.
      paramList.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SalesExtValue, SyncConst.SalesExt.SalesExtValue, paymentDocId.ToString()));
      PrepQuery query = new PrepQuery(strQuery, paramList);

      DataTable table = dataBase.GetDir(query, false);
      // Naming the table after SalesExt makes Merge put its rows into SALESEXT; columns the typed
      // table does not define are dropped by MissingSchemaAction.Ignore.
      table.TableName = SyncConst.SalesExt.TableName;

      // No match leaves the data set unchanged. If several rows match, only the first decides
      // which receipt is loaded.
      if (table.Rows.Count > 0)
      {
        DataRow row = table.Rows[0];
        receiptDataSet.Merge(table, false, MissingSchemaAction.Ignore);
        // Convert.ToInt32 accepts whatever numeric type the provider returns; a DBNull in any of
        // these keys throws InvalidCastException.
        LoadSales(receiptDataSet,
                  Convert.ToInt32(row[SyncConst.Sales.SAreaID]),
                  Convert.ToInt32(row[SyncConst.Sales.SystemID]),
                  Convert.ToInt32(row[SyncConst.Sales.SessID]),
                  Convert.ToInt32(row[SyncConst.Sales.SRecNum]));
      }
    }

    /// <summary>
    /// Runs inside the session opened by GetReceiptData(Guid[]) and neither opens the database nor
    /// locks it.
    /// </summary>
    private void LoadSales(OfflineReceiptDataSet receiptDataSet, int sareaID, int systemID, int sessID, int srecNum)
    {
      // Four keys, not cancelled, not refunded, and no tag filter, so the receipt's header,
      // positions and payments all come back.
      string strQuery = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and {4}={1}{4} and " +
                                      "({5}={6} or {5} is null) and {7}={8} and {9}={1}{9}",
                                      SyncConst.Sales.TableName,                //0
                                      QueryParam.ParamsPref,                    //1
                                      SyncConst.Sales.SystemID,                 //2
                                      SyncConst.Sales.SRecNum,                  //3
                                      SyncConst.Sales.SAreaID,                  //4
                                      SyncConst.Sales.SalesCanc,                //5
                                      SyncConst.Sales.SalesCancFalse,           //6
                                      SyncConst.Sales.SalesRefund,              //7
                                      SyncConst.Sales.SalesRefundFalse,         //8
                                      SyncConst.Sales.SessID                    //9
                                      );

      QueryParamCollection paramList = new QueryParamCollection();
      paramList.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
      paramList.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, srecNum));
      paramList.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
      paramList.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SessID, SyncConst.Sales.SessID, sessID));

      PrepQuery query = new PrepQuery(strQuery, paramList);

      DataTable table = dataBase.GetDir(query, false);
      // Named after the Sales table, so Merge appends these rows to SALES next to those of earlier
      // documents.
      table.TableName = SyncConst.Sales.TableName;

      receiptDataSet.Merge(table, false, MissingSchemaAction.Ignore);
    }

    #endregion

    private void CheckStarted()
    {
      // Each search method calls this first; when OnlineServiceManager reports the service as
      // stopped, it throws MPOnlineException with the OnlineServiceNotRunning text.
      if (IsRunning() == false)
        throw new MPOnlineException(CultureStrings.OnlineServiceNotRunning);
    }

    /// <summary>
    /// Оставляет в списке идентификаторов через запятую только целые числа.
    /// </summary>
    /// <param name="ids">Список идентификаторов через запятую.</param>
    /// <returns>Список целых чисел через запятую.</returns>
    private static string SanitizeIdList(string ids)
    {
      // null and empty are returned unchanged; any other input is split and rebuilt.
      if (string.IsNullOrEmpty(ids))
        return ids;

      List<string> result = new List<string>();
      // Split keeps empty pieces: ",,4," yields "", "", "4" and "", and the empty ones fail to
      // parse and drop out, leaving "4".
      foreach (string part in ids.Split(','))
      {
        int id;
        // NumberStyles.Integer allows a leading sign and surrounding white space and nothing else,
        // and the invariant culture keeps the result the same on any server locale. Re-rendering
        // the parsed value lets only digits and a minus sign reach the query text: "+08" becomes
        // "8", while "2.5", "1e3" and values beyond Int32 are dropped.
        if (Int32.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
          result.Add(id.ToString(CultureInfo.InvariantCulture));
      }
      // Joined with commas and no spaces. If no piece parses, the result is an empty string.
      return string.Join(",", result.ToArray());
    }

    /// <summary>
    /// Выполняет выборку данных. 
    /// </summary>
    /// <param name="strQuery">Текст запроса.</param>
    /// <param name="paramList">Параметры запроса.</param>
    /// <param name="loadRefundedPosition">Устанавливает, нужно ли загружать возвращенные позиции.</param>
    /// <returns></returns>
    private OfflineReceiptDataSet LoadData(string strQuery, QueryParamCollection paramList, bool loadRefundedPosition)
    {
      // The prepared query is built before the lock is taken; everything that touches the database
      // happens inside the lock.
      PrepQuery query = new PrepQuery(strQuery, paramList);
      // Shared with GetReceiptData(Guid[]) and CreateRefundServiceDataSet, so only one of them
      // uses the mediator at a time per instance.
      lock (dataBase)
      {
        try
        {
          dataBase.Open(null, false, false);
          OfflineReceiptDataSet salesDataSet = new OfflineReceiptDataSet();
          // Xml remoting format, as in the other data sets this class returns.
          salesDataSet.RemotingFormat = SerializationFormat.Xml;

          DataTable table = dataBase.GetDir(query, false);
          // The table gets the Sales name so that Merge maps it onto the typed SALES table instead
          // of adding a new table; MissingSchemaAction.Ignore drops columns the typed schema
          // lacks.
          table.TableName = SyncConst.Sales.TableName;

          salesDataSet.Merge(table, false, MissingSchemaAction.Ignore);
          // SalesExt rows are fetched for the Sales rows already merged. Refund positions that
          // arrive only through the next step get no SalesExt rows in the result.
          LoadSalesExt(salesDataSet);

          // Set by the date and all-parameters searches, left off by the others.
          if (loadRefundedPosition)
            LoadRefundedPosition(salesDataSet);

          return salesDataSet;
        }
        finally
        {
          // Runs on success and on any exception, so the mediator is not left open between calls.
          dataBase.Close();
        }
      }
    }

    /// <summary>
    /// Выполняет выборку возвращенных позиций.
    /// </summary>
    /// <param name="salesDataSet">Строки продаж</param>
    private void LoadRefundedPosition(OfflineReceiptDataSet salesDataSet)
    {
      // resultTable starts null and takes the first query result as is; later results are merged
      // into it. Merging into salesDataSet waits until after the loop, so SALES is not changed
      // while foreach walks it.
      DataTable resultTable = null;
      foreach (OfflineReceiptDataSet.SALESRow salesRow in salesDataSet.SALES)
      {
        // Only header rows trigger a query, which gives one query per header found.
        if (salesRow.SALESTAG == (int)SalesTag.Header)
        {
          // Matches the header's four keys and SalesTag equal to RefundPosition, written as a
          // literal. There is no cancel or refund-flag test, so those rows are taken as stored.
          string queryText = string.Format("select * from {0} where {2}={1}{2} and {3}={1}{3} and" +
                                            " {4}={1}{4} and  {5}={1}{5} and {6}={7}",
                          SyncConst.Sales.TableName,                //0
                          QueryParam.ParamsPref,                    //1
                          SyncConst.Sales.SystemID,                 //2
                          SyncConst.Sales.SRecNum,                  //3
                          SyncConst.Sales.SAreaID,                  //4
                          SyncConst.Sales.SessID,                   //5
                          SyncConst.Sales.SalesTag,                //6
                          ((int)SalesTag.RefundPosition)                   //7
                      );

          QueryParamCollection queryParam = new QueryParamCollection();
          // The keys come from the header row, which confines the query to that header's receipt.
          queryParam.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, salesRow.SYSTEMID));
          queryParam.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SRecNum, SyncConst.Sales.SRecNum, salesRow.SRECNUM));
          queryParam.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, salesRow.SAREAID));
          queryParam.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SessID, SyncConst.Sales.SessID, salesRow.SESSID));

          PrepQuery query = new PrepQuery(queryText, queryParam);
          DataTable table = dataBase.GetDir(query, false);
          table.TableName = SyncConst.Sales.TableName;

          if (resultTable == null)
            resultTable = table;
          else
            resultTable.Merge(table, false, MissingSchemaAction.Ignore);
        }
      }

      // Still null when the set had no header rows, and then nothing is merged.
      if (resultTable != null)
      {
        salesDataSet.Merge(resultTable, false, MissingSchemaAction.Ignore);
      }
    }

    /// <summary>
    /// Выполняет выборку дополнительных строк продаж.
    /// </summary>
    /// <param name="salesDataSet"></param>
    private void LoadSalesExt(OfflineReceiptDataSet salesDataSet)
    {
      // Clearing first makes repeated calls on the same set reload SALESEXT rather than pile rows
      // up, which GetReceiptData(Guid[]) relies on.
      salesDataSet.SALESEXT.Clear();
      foreach (OfflineReceiptDataSet.SALESRow salesRow in salesDataSet.SALES)
      {
        // One query per Sales row, keyed by SALESNUM together with area, system and session, so
        // ext rows attach to single sales lines.
        AddSalesExtPosition(salesDataSet, salesRow.SAREAID, salesRow.SYSTEMID, salesRow.SESSID, salesRow.SALESNUM);
      }
    }

    /// <summary>
    /// Выполняет выборку дополнительных строк продаж.
    /// </summary>
    /// <param name="salesDataSet"></param>
    /// <param name="sareaId">Точка продаж.</param>
    /// <param name="systemId">Система.</param>
    /// <param name="sessId">Смена.</param>
    /// <param name="salesNum">Номер продажи.</param>
    private void AddSalesExtPosition(OfflineReceiptDataSet salesDataSet, int sareaId, int systemId, int sessId, int salesNum)
    {
      // дополнительные строки
      string queryText = string.Format("select * from {1} where {2}={0}{2} AND {3}={0}{3} AND {4}={0}{4} AND {5}={0}{5}",
                   QueryParam.ParamsPref,               //0
                   SyncConst.SalesExt.TableName,       //1
                   SyncConst.SalesExt.SAreaID,            //2
                   SyncConst.SalesExt.SystemID,           //3
                   SyncConst.SalesExt.SessID,             //4
                   SyncConst.SalesExt.SalesNum                 //5
                );

      // All four keys come from the Sales row; SalesExt rows are taken without any tag or flag
      // filter.
      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SAreaID, SyncConst.SalesExt.SAreaID, sareaId));
      queryParam.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SystemID, SyncConst.SalesExt.SystemID, systemId));
      queryParam.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SessID, SyncConst.SalesExt.SessID, sessId));
      queryParam.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SalesNum, SyncConst.SalesExt.SalesNum, salesNum));

      PrepQuery extQuery = new PrepQuery(queryText, queryParam);
      DataTable extTable = dataBase.GetDir(extQuery, false);
      // The SalesExt table name makes Merge place the rows in SALESEXT, where GetSALESEXTRows and
      // the typed FindBy lookup later find them.
      extTable.TableName = SyncConst.SalesExt.TableName;
      salesDataSet.Merge(extTable, false, MissingSchemaAction.Ignore);
    }

    /// <summary>
    /// Формирует "сервисные наборы данных" для возврата.
    /// </summary>
    /// <param name="sales"></param>
    /// <returns></returns>
    private RefundServiceDataSet
      CreateRefundServiceDataSet(OfflineReceiptDataSet sales)
    {
      // Any exception raised while building the set is logged, passed to NotifyService and
      // rethrown, separately from the logging inside the search that produced sales.
      try
      {
        // Needs its own open database because the parsing helpers run lookups, and the search that
        // produced sales has already closed its session.
        lock (dataBase)
        {
          try
          {
            dataBase.Open(null, false, false);
            RefundServiceDataSet receiptSet = new RefundServiceDataSet();
            // Xml remoting format for the returned set, as with the search results.
            receiptSet.RemotingFormat = SerializationFormat.Xml;

            // Each pass filters SALES by its own tag and reads nothing the others produce. An
            // exception in any pass discards the whole set.
            ParseReceiptHeader(receiptSet, sales);
            ParseReceiptPayments(receiptSet, sales);
            ParseReceiptPositions(receiptSet, sales);
            return receiptSet;
          }
          finally
          {
            // Closes the session opened for the lookups, whether the passes succeeded or not.
            dataBase.Close();
          }
        }
      }
      catch (Exception ex)
      {
        Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.FatalError));
        NotifyService.AddMessage(ex);
        throw;
      }
    }

    /// <summary>
    /// Заполняет позициями продаж наборы данных для возврата.
    /// </summary>
    /// <param name="receiptSet"></param>
    /// <param name="findDataSet"></param>
    private void ParseReceiptPositions(RefundServiceDataSet receiptSet, OfflineReceiptDataSet findDataSet)
    {
      foreach (OfflineReceiptDataSet.SALESRow row in findDataSet.SALES)
      {
        // SALESTAG is cast without a range check; values outside 0 to 3 match neither branch and
        // the row is skipped.
        SalesTag salesTag = (SalesTag)row.SALESTAG;

        if (salesTag == SalesTag.Position || salesTag == SalesTag.RefundPosition)
        {
          int sareaId = row.SAREAID;
          int systemId = row.SYSTEMID;
          int sessId = row.SESSID;
          int srecNum = row.SRECNUM;
          int salesNum = row.SALESNUM;

          // Code, quantity type, count and sum are required on position rows; a missing one stops
          // the whole conversion with CorruptReceiptPosition.
          if (row.IsSALESCODENull() || row.IsSALESTYPENull() || row.IsSALESCOUNTNull() || row.IsSALESSUMNull())
            throw new MPOnlineException(CultureStrings.CorruptReceiptPosition);

          int artCode = row.SALESCODE;
          // A null discount becomes zero.
          decimal discount = row.IsSALESDISCNull() ? decimal.Zero : row.SALESDISC;
          decimal sum = row.IsSALESSUMNull() ? decimal.Zero : row.SALESSUM;
          int quantityType = row.IsSALESTYPENull() ? 0 : row.SALESTYPE;
          int quantity = row.IsSALESCOUNTNull() ? 0 : row.SALESCOUNT;

          // A null price becomes zero.
          decimal price = row.IsSALESPRICENull() ? decimal.Zero : row.SALESPRICE;
          // barcode stays null when SALESBARC is null, and Barcode is then left unset on the new
          // row.
          string barcode = null;
          if (!row.IsSALESBARCNull())
            barcode = row.SALESBARC;

          int packId;
          // On position rows PACKNAME carries the pack id as text, which must parse as an int.
          // ParseReceiptHeader reads the same column of header rows as a printer serial number.
          if (row.IsPACKNAMENull() || !Int32.TryParse(row.PACKNAME, out packId))
            throw new MPOnlineException(CultureStrings.CorruptReceiptPosition);

          // Each position costs a pack, an article, a unit and a tax lookup. A missing pack,
          // article or tax throws MPOnlineException, while a missing unit only gives an empty
          // name.
          DataRow packRow = GetPack(packId);
          DataRow artRow = GetArticle(artCode);

          // Direct cast: a DBNull PackName throws InvalidCastException here, and the same holds
          // for ArtName below.
          string packName = (string)packRow[SyncConst.Pack.PackName];

          string artName = (string)artRow[SyncConst.ART.ArtName];
          int artId = Convert.ToInt32(artRow[SyncConst.ART.ArtID]);

          // The unit comes from the pack row, not from the article.
          string unitName = GetUnitName(Convert.ToInt32(packRow[SyncConst.Pack.UnitID]));
          int unitId = Convert.ToInt32(packRow[SyncConst.Pack.UnitID]);
          // QuantMask is read from the pack row and copied unchanged.
          int quantMask = Convert.ToInt32(packRow[SyncConst.Pack.QuantMask]);

          string taxName;
          Percent taxValue;
          int taxId;
          // On position rows SALESATTRS holds the tax group id as text; a null or unparsable value
          // aborts with CorruptReceiptPosition.
          if (row.IsSALESATTRSNull() || !Int32.TryParse(row.SALESATTRS, out taxId))
            throw new MPOnlineException(CultureStrings.CorruptReceiptPosition);
          GetTax(taxId, out taxName, out taxValue);

          // The flags start false and turn true if any SalesExt child of this row carries the
          // PrintedPrimary or PrintedSecondary key; the values of those rows are not read.
          bool printedPrimary = false;
          bool printedSecondary = false;
          // GetSALESEXTRows follows the typed relation between SALES and SALESEXT, so it sees only
          // ext rows that were merged into this set.
          foreach (OfflineReceiptDataSet.SALESEXTRow extRow in row.GetSALESEXTRows())
          {
            if (extRow.SALESEXTKEY == (int)SalesExtConst.PrintedPrimary)
              printedPrimary = true;
            if (extRow.SALESEXTKEY == (int)SalesExtConst.PrintedSecondary)
              printedSecondary = true;
          }

          // Both branches fill the same fields, and only the target table differs: plain positions
          // go to ReceiptPosition, refund positions to ReceiptRefundPosition.
          if (salesTag == SalesTag.Position)
          {
            RefundServiceDataSet.ReceiptPositionRow newRow = receiptSet.ReceiptPosition.NewReceiptPositionRow();
            newRow.SareaId = sareaId;
            newRow.SystemId = systemId;
            newRow.SessId = sessId;
            newRow.SRecNum = srecNum;
            newRow.SalesNum = salesNum;
            newRow.ArtCode = artCode;
            newRow.Discount = discount;
            newRow.Cost = sum;
            newRow.QuantityType = quantityType;
            newRow.Quantity = quantity;
            newRow.Price = price;

            newRow.PackId = packId;
            newRow.PackName = packName;
            newRow.ArtName = artName;
            newRow.ArtId = artId;
            newRow.UnitName = unitName;
            newRow.UnitId = unitId;
            newRow.QuantMask = quantMask;
            // The cast drops any fractional part of Percent.Amount.
            newRow.TaxValue = (int)taxValue.Amount;
            newRow.TaxName = taxName;
            newRow.TaxId = taxId;

            newRow.PrintedPrimary = printedPrimary;
            newRow.PrintedSecondary = printedSecondary;

            if (barcode != null)
              newRow.Barcode = barcode;

            receiptSet.ReceiptPosition.AddReceiptPositionRow(newRow);
          }
          else
          {
            // Refund position: same fields as above, written to ReceiptRefundPosition.
            RefundServiceDataSet.ReceiptRefundPositionRow newRow = receiptSet.ReceiptRefundPosition.NewReceiptRefundPositionRow();
            newRow.SareaId = sareaId;
            newRow.SystemId = systemId;
            newRow.SessId = sessId;
            newRow.SRecNum = srecNum;
            newRow.SalesNum = salesNum;
            newRow.ArtCode = artCode;
            newRow.Discount = discount;
            newRow.Cost = sum;
            newRow.QuantityType = quantityType;
            newRow.Quantity = quantity;
            newRow.Price = price;

            newRow.PackId = packId;
            newRow.PackName = packName;
            newRow.ArtName = artName;
            newRow.ArtId = artId;
            newRow.UnitName = unitName;
            newRow.UnitId = unitId;
            newRow.QuantMask = quantMask;
            // The cast drops any fractional part of Percent.Amount, as in the other branch.
            newRow.TaxValue = (int)taxValue.Amount;
            newRow.TaxName = taxName;
            newRow.TaxId = taxId;

            newRow.PrintedPrimary = printedPrimary;
            newRow.PrintedSecondary = printedSecondary;

            if (barcode != null)
              newRow.Barcode = barcode;

            receiptSet.ReceiptRefundPosition.AddReceiptRefundPositionRow(newRow);
          }
        }
      }
    }

    /// <summary>
    /// Заполняет оплатами продаж наборы данных для возврата.
    /// </summary>
    /// <param name="receiptSet"></param>
    /// <param name="findDataSet"></param>
    private void ParseReceiptPayments(RefundServiceDataSet receiptSet, OfflineReceiptDataSet findDataSet)
    {
      foreach (OfflineReceiptDataSet.SALESRow row in findDataSet.SALES)
      {
        // Only payment lines are turned into ReceiptPayment rows; other tags are skipped.
        if (row.SALESTAG == (int)SalesTag.Payment)
        {
          RefundServiceDataSet.ReceiptPaymentRow newRow = receiptSet.ReceiptPayment.NewReceiptPaymentRow();
          newRow.SareaId = row.SAREAID;
          newRow.SystemId = row.SYSTEMID;
          newRow.SessId = row.SESSID;
          newRow.SRecNum = row.SRECNUM;
          newRow.SalesNum = row.SALESNUM;

          // A null sum becomes zero.
          newRow.PaymentSum = row.IsSALESSUMNull() ? decimal.Zero : row.SALESSUM;
          // A null type becomes 0.
          newRow.PaymentType = row.IsSALESTYPENull() ? 0 : row.SALESTYPE;

          // On payment rows SALESBARC holds the card information; it is left unset when null.
          if (!row.IsSALESBARCNull())
            newRow.CardInfo = row.SALESBARC;

          // Looks up SALESEXT by its primary key of sales number, session, ext key, system and
          // area. With the key PaymentDocumentId, it fetches this payment line's document
          // reference, or null when there is none.
          OfflineReceiptDataSet.SALESEXTRow extRow = findDataSet.SALESEXT.FindBySALESNUMSESSIDSALESEXTKEYSYSTEMIDSAREAID(
            row.SALESNUM, row.SESSID, (int)SalesExtConst.PaymentDocumentId, row.SYSTEMID, row.SAREAID);

          // The document reference string goes to CardTransactionInfo.
          if (extRow != null)
            newRow.CardTransactionInfo = extRow.SALESEXTVALUE;

          receiptSet.ReceiptPayment.AddReceiptPaymentRow(newRow);
        }
      }
    }

    /// <summary>
    /// Заполняет данными заголовков продаж наборы данных для возврата.
    /// </summary>
    /// <param name="receiptSet"></param>
    /// <param name="findDataSet"></param>
    private void ParseReceiptHeader(RefundServiceDataSet receiptSet, OfflineReceiptDataSet findDataSet)
    {
      foreach (OfflineReceiptDataSet.SALESRow row in findDataSet.SALES)
      {
        // Only header rows become ReceiptHeader rows, one per header row found.
        if (row.SALESTAG == (int)SalesTag.Header)
        {
          RefundServiceDataSet.ReceiptHeaderRow newRow = receiptSet.ReceiptHeader.NewReceiptHeaderRow();
          newRow.SareaId = row.SAREAID;
          newRow.SystemId = row.SYSTEMID;
          newRow.SessId = row.SESSID;
          newRow.SRecNum = row.SRECNUM;

          // FRecNum is optional and left unset when null.
          if (!row.IsFRECNUMNull())
            newRow.FRecNum = row.FRECNUM;

          // A null sum or discount becomes zero.
          newRow.ReceiptSum = row.IsSALESSUMNull() ? decimal.Zero : row.SALESSUM;
          newRow.ReceiptDisc = row.IsSALESDISCNull() ? decimal.Zero : row.SALESDISC;

          // ReceiptTime is converted from the stored form by DateTimeHelper.LogToDate and left
          // unset when SALESTIME is null.
          if (!row.IsSALESTIMENull())
            newRow.ReceiptTime = DateTimeHelper.LogToDate(row.SALESTIME);

          // On header rows PACKNAME holds the printer serial number rather than a pack id.
          if (!row.IsPACKNAMENull())
            newRow.PrinterSerialNum = row.PACKNAME;

          // On header rows SALESBARC holds the discount card id, which is copied and then used to
          // look up the client.
          if (!row.IsSALESBARCNull())
          {
            newRow.DCardId = row.SALESBARC;

            int? clientId;
            string clientName;
            // Each output of GetClient is null when not found and then leaves its field unset.
            GetClient(row.SALESBARC, out clientId, out clientName);
            if (clientId != null)
              newRow.ClientId = (int)clientId;
            if (clientName != null)
              newRow.ClientName = clientName;
          }

          // CashierId is copied as is; the name comes from a separate lookup.
          newRow.CashierId = row.CASHIERID;

          // A null result, for an unknown cashier or one with no name, leaves CashierName unset.
          string cashierName = GetCashierName(row.CASHIERID);
          if (cashierName != null)
            newRow.CashierName = cashierName;

          receiptSet.ReceiptHeader.AddReceiptHeaderRow(newRow);
        }
      }
    }

    /// <summary>
    /// Only the first row is used at each step. A card row with a null ClntID looks up client 0.
    /// </summary>
    private void GetClient(string dcardId, out int? clientId, out string clientName)
    {
      // Both outputs start null, so an unknown card leaves the header without client id and name.
      clientId = null;
      clientName = null;

      string queryStr = string.Format("select * from {0} where {2}={1}{2}",
                        SyncConst.DCard.TableName,          //0
                        QueryParam.ParamsPref,              //1
                        SyncConst.DCard.DCardID            //2
                        );

      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.DCard.TableName, SyncConst.DCard.DCardID, SyncConst.DCard.DCardID, dcardId));
      PrepQuery query = new PrepQuery(queryStr, queryParam);
      // The first query finds the discount card by its id.
      DataTable dt = dataBase.GetDir(query, false);
      if (dt.Rows.Count > 0)
      {
        queryStr = string.Format("select * from {0} where {2}={1}{2}",
                        SyncConst.Clnt.TableName,          //0
                        QueryParam.ParamsPref,              //1
                        SyncConst.Clnt.ClntID            //2
                        );

        queryParam = new QueryParamCollection();
        queryParam.Add(new QueryParam(SyncConst.Clnt.TableName, SyncConst.Clnt.ClntID, SyncConst.Clnt.ClntID, dt.Rows[0][SyncConst.DCard.ClntID] is DBNull ? 0 : Convert.ToInt32(dt.Rows[0][SyncConst.DCard.ClntID])));
        query = new PrepQuery(queryStr, queryParam);
        DataTable cardTable = dataBase.GetDir(query, false);
        // clientId is set only when the client row exists, and clientName only when that row's
        // name is also not DBNull.
        if (cardTable.Rows.Count > 0)
        {
          clientId = Convert.ToInt32(cardTable.Rows[0][SyncConst.Clnt.ClntID]);
          if (!(cardTable.Rows[0][SyncConst.Clnt.ClntName] is DBNull))
            clientName = (string)cardTable.Rows[0][SyncConst.Clnt.ClntName];
        }
      }
    }

    /// <summary>
    /// Returns null rather than throwing when the cashier is unknown or has no name.
    /// </summary>
    private string GetCashierName(int cashierId)
    {
      string queryStr = string.Format("select * from {0} where {2}={1}{2}",
                      SyncConst.Cashier.TableName,           //0
                      QueryParam.ParamsPref,              //1
                      SyncConst.Cashier.CashierID             //2
                      );

      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.Cashier.TableName, SyncConst.Cashier.CashierID, SyncConst.Cashier.CashierID, cashierId));

      PrepQuery query = new PrepQuery(queryStr, queryParam);
      DataTable table = dataBase.GetDir(query, false);

      if (table.Rows.Count == 0 || table.Rows[0][SyncConst.Cashier.CashierName] is DBNull)
        return null;
      return (string)table.Rows[0][SyncConst.Cashier.CashierName];
    }

    /// <summary>
    /// Matches on ArtCode, the value stored in SALESCODE, and returns the first row; the caller
    /// reads ArtName and ArtID from it.
    /// </summary>
    private DataRow GetArticle(int artCode)
    {
      string queryStr = string.Format("select * from {0} where {2}={1}{2}",
                SyncConst.ART.TableName,            //0
                QueryParam.ParamsPref,              //1
                SyncConst.ART.ArtCode             //2
              );

      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtCode, SyncConst.ART.ArtCode, artCode));

      PrepQuery query = new PrepQuery(queryStr, queryParam);
      DataTable table = dataBase.GetDir(query, false);

      // A missing article stops the conversion with ArtNotFount.
      if (table.Rows.Count == 0)
        throw new MPOnlineException(CultureStrings.ArtNotFount);
      return table.Rows[0];
    }

    /// <summary>
    /// Unlike the other lookups, it returns an empty string for an unknown unit or a null name
    /// instead of throwing or returning null.
    /// </summary>
    private string GetUnitName(int unitId)
    {
      string queryStr = string.Format("select * from {0} where {2}={1}{2}",
              SyncConst.Unit.TableName,            //0
              QueryParam.ParamsPref,              //1
              SyncConst.Unit.UnitID              //2
            );

      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.Unit.TableName, SyncConst.Unit.UnitID, SyncConst.Unit.UnitID, unitId));

      PrepQuery query = new PrepQuery(queryStr, queryParam);
      DataTable table = dataBase.GetDir(query, false);

      if (table.Rows.Count == 0 || table.Rows[0][SyncConst.Unit.UnitName] is DBNull)
        return "";
      return (string)table.Rows[0][SyncConst.Unit.UnitName];
    }

    /// <summary>
    /// Looks the pack up by the id parsed from PACKNAME and returns the first row.
    /// </summary>
    private DataRow GetPack(int packId)
    {
      string queryStr = string.Format("select * from {0} where {2}={1}{2}",
          SyncConst.Pack.TableName,           //0
          QueryParam.ParamsPref,              //1
          SyncConst.Pack.PackID             //2
            );

      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.Pack.TableName, SyncConst.Pack.PackID, SyncConst.Pack.PackID, packId));
      PrepQuery query = new PrepQuery(queryStr, queryParam);
      DataTable table = dataBase.GetDir(query, false);

      // A missing pack stops the conversion with PackNotFount.
      if (table.Rows.Count == 0)
        throw new MPOnlineException(CultureStrings.PackNotFount);
      return table.Rows[0];
    }

    /// <summary>
    /// Looks up the tax group named by SALESATTRS; both outputs are set only when the row exists.
    /// </summary>
    private void GetTax(int taxId, out string taxName, out Percent taxValue)
    {
      string queryStr = string.Format("select * from {0} where {2}={1}{2}",
          SyncConst.TaxGrp.TableName,           //0
          QueryParam.ParamsPref,              //1
          SyncConst.TaxGrp.TaxGrpID             //2
            );

      QueryParamCollection queryParam = new QueryParamCollection();
      queryParam.Add(new QueryParam(SyncConst.TaxGrp.TableName, SyncConst.TaxGrp.TaxGrpID, SyncConst.TaxGrp.TaxGrpID, taxId));
      PrepQuery query = new PrepQuery(queryStr, queryParam);
      DataTable table = dataBase.GetDir(query, false);

      // A missing tax group stops the conversion with TaxNotFount.
      if (table.Rows.Count == 0)
        throw new MPOnlineException(CultureStrings.TaxNotFount);
      // Direct cast: a DBNull name throws InvalidCastException.
      taxName = (string)table.Rows[0][SyncConst.TaxGrp.TaxGrpName];
      // The rate is converted to int and then to uint for Percent. Convert.ToInt32 rounds a
      // fractional rate to the nearest integer, with halves going to the even neighbour, so 12.5
      // becomes 12.
      taxValue = new Percent((uint)Convert.ToInt32(table.Rows[0][SyncConst.TaxGrp.TaxGrpRate]));
    }

    /// <summary>
    /// Values of the SALESTAG column that mark the kind of each Sales row. The barcode filter in
    /// the all-parameters search writes Position's value 0 as a literal rather than through this
    /// enum.
    /// </summary>
    private enum SalesTag
    {
      /// <summary>
      /// Article line; PACKNAME holds its pack id and SALESATTRS its tax group id.
      /// </summary>
      Position = 0,
      /// <summary>
      /// Payment line carrying sum, type and card data.
      /// </summary>
      Payment = 1,
      /// <summary>
      /// Receipt header carrying totals, time, cashier, printer serial and discount card.
      /// </summary>
      Header = 2,
      /// <summary>
      /// Refunded article line, loaded for the date searches by LoadRefundedPosition.
      /// </summary>
      RefundPosition = 3
    }
  }
}
