/*
 * Returns the halls of the caller's sales area. The request declares no parameters, and the work
 * passes to LoadHalls on the session's common state, which runs its query through the request's
 * database context. The resulting table goes back with the success code.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
  internal class LoadHalls : LoginRequiredModuleExecutor
  {
    #region Конструктор

    public LoadHalls()
      : base(LoadHallsConstants.MethodName, false)
    {
    }

    #endregion Конструктор


    #region Методы

    #region LoginRequiredModuleExecutor Members

    /// <summary>
    /// The list stays empty, so this module accepts no request inputs.
    /// </summary>
    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();

      return new ParameterSet(parameters);
    }

    protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
    {
      DataTable table = MSUserSession.CommonState.LoadHalls(context);
      return PrepareDataSet(ResultCodesConstants.SuccessCode, table);
    }

    #endregion LoginRequiredModuleExecutor Members

    #endregion Методы
  }
}
