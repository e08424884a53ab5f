/*
 * State that lasts as long as the controller that owns it and answers hall and table lookups. Both
 * methods build SQL from SyncConst names with string.Format and bind the filter value as a
 * QueryParam. LoadTables then adds each place's status, fetched from the restaurant service for
 * the session's cash desk and the given hall. The state has nothing to release when it is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States
{
  internal class CommonState : BaseState
  {
    #region Конструктор

    public CommonState(UserSessionImplementation userSession)
      : base(userSession)
    {
    }

    #endregion Конструктор


    #region Методы

    public DataTable LoadHalls(IDbAccessContext context)
    {
      if (context == null)
        throw new ArgumentNullException(nameof(context));

      // Once the placeholders are filled, this selects the hall id, sales area id, name, delete
      // flag and update number from the hall table. Rows are kept where the sales area id equals
      // the prefixed parameter and the delete flag is 0. {7} appears twice, once as the column and
      // once as the parameter name.
      const string LoadHallsSqlCommand = "SELECT {1}, {2}, {3}, {4}, {5} FROM {0} WHERE {7}={6}{7} AND {4}=0";

      string sqlText = string.Format(LoadHallsSqlCommand,
        SyncConst.Hall.TableName,
        SyncConst.Hall.HallId,
        SyncConst.Hall.SAreaId,
        SyncConst.Hall.HallName,
        SyncConst.DelFlagField,
        SyncConst.UpdateNumField,
        QueryParam.ParamsPref,
        SyncConst.Hall.SAreaId);

      QueryParamCollection queryPars = new QueryParamCollection();

      // parameters values for the query
      int saId = SAreaId;

      // Only halls of the session's sales area are returned, because the value comes from the
      // session, not from the request.
      queryPars.Add(new QueryParam(SyncConst.Hall.TableName, SyncConst.Hall.SAreaId, SyncConst.Hall.SAreaId, saId));

      PrepQuery query = new PrepQuery(sqlText, queryPars);
      return context.ExecSql(query);
    }

    public DataTable LoadTables(int hallId, IDbAccessContext context)
    {
      // Once filled in, this selects the place id, hall id, name, update number, delete flag and
      // tariff of non-deleted places whose hall id equals the prefixed hall id parameter.
      const string LoadTablesSqlCommand = "SELECT {3}, {2}, {4}, {5}, {6}, {7} FROM {0} WHERE {2}={1}{2} AND {6} = 0";

      string sqlText = string.Format(LoadTablesSqlCommand,
        SyncConst.Place.TableName,
        QueryParam.ParamsPref,
        SyncConst.Place.HallId,
        SyncConst.Place.PlaceId,
        SyncConst.Place.PlaceName,
        SyncConst.UpdateNumField,
        SyncConst.DelFlagField,
        SyncConst.Place.PlaceTariff);

      QueryParamCollection queryPars = new QueryParamCollection();

      queryPars.Add(new QueryParam(SyncConst.Place.TableName, SyncConst.Place.HallId, SyncConst.Place.HallId, hallId));

      PrepQuery query = new PrepQuery(sqlText, queryPars);
      DataTable dataTable = context.ExecSql(query);

      // The state column is added after the query, so every returned table has it, even one with
      // no rows.
      DataColumn statesColumn = new DataColumn(LoadTablesConstants.TableStateColumnName, typeof(int));

      dataTable.Columns.Add(statesColumn);

      // Для того, чтобы проверить, что мы получем статус по нужному подразделению и кассе.
      int cashierId = CashierId;
      int cashDeskId = CashDeskId;

      // Statuses are fetched from the restaurant service on each call and keyed by place id.
      Dictionary<int, PlaceStatus> statesDictionary = RestaurantServiceExecutor.GetPlacesStatus(cashDeskId, hallId);

      foreach (DataRow row in dataTable.Rows)
      {
        int placeId = Convert.ToInt32(row[SyncConst.Place.PlaceId]);
        // Free is the default for places missing from the dictionary and for statuses other than
        // Block and Order. For example, place 5 reported as Order gets OrderedState, while place
        // 6, absent from the reply, gets FreeState.
        int stateForRow = LoadTablesConstants.FreeState;
        PlaceStatus status;

        if (statesDictionary.TryGetValue(placeId, out status))
        {
          if (status == PlaceStatus.Block)
            stateForRow = LoadTablesConstants.BlockState;
          else if (status == PlaceStatus.Order)
            stateForRow = LoadTablesConstants.OrderedState;
        }

        row[LoadTablesConstants.TableStateColumnName] = stateForRow;
      }

      return dataTable;
    }
    #endregion Методы

    #region Implementation of abstract class BaseState
    protected override void ProceedDispose()
    {

    }
    #endregion Implementation of abstract class BaseState
  }
}
