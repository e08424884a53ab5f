/*
 * Takes no request parameters and returns, with the success code, the table built by
 * LoadTableOrders on the session's table view state. Unlike the hall and table modules, it passes
 * no database context, so where the data comes from is left to that state.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
  internal class LoadTableOrderInfo : LoginRequiredModuleExecutor
  {
    #region Конструктор

    public LoadTableOrderInfo()
      : base(LoadTableOrderInfoConstants.MethodName, false)
    {
    }

    #endregion Конструктор

    #region Методы

    #region LoginRequiredModuleExecutor Members

    /// <summary>
    /// An empty list, since the module reads nothing from the request.
    /// </summary>
    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();
      return new ParameterSet(parameters);
    }

    protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
    {
      DataTable table = MSUserSession.TableViewState.LoadTableOrders();
      return PrepareDataSet(ResultCodesConstants.SuccessCode, table);
    }

    #endregion LoginRequiredModuleExecutor Members

    #endregion Методы
  }
}
