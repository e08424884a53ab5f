/*
 * Lists the tables (places) of one hall together with their current state. The hall id is read
 * from an integer request parameter and passed, with the database context, to LoadTables on the
 * session's common state. The resulting table of places plus a state column is returned with the
 * success code.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
  internal class LoadTables : LoginRequiredModuleExecutor
  {
    #region Конструктор

    public LoadTables()
      : base(LoadTablesConstants.MethodName, false)
    {
    }

    #endregion Конструктор


    #region Методы

    #region LoginRequiredModuleExecutor Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();

      parameters.Add(new IntegerParameter(LoadTablesConstants.HallIdParameter, RequestSet.All, true, true));

      return new ParameterSet(parameters);
    }

    protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
    {
      // The hall id is read through the IntegerParameter declared in GetParameterSet.
      int hallId = parameterSet[LoadTablesConstants.HallIdParameter].AsInteger.IntValue;

      DataTable table = MSUserSession.CommonState.LoadTables(hallId, context);
      return PrepareDataSet(ResultCodesConstants.SuccessCode, table);
    }

    #endregion LoginRequiredModuleExecutor Members

    #endregion Методы
  }
}
