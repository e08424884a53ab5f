/*
 * Handles a request that adds one package to the order being edited in the caller's session. It
 * declares a single packs parameter and parses its string into packs. Anything other than exactly
 * one pack is rejected with a parsing error code. The one pack goes to the session's order edit
 * state, and the table that state returns becomes the response with the success code.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
  /// <summary>
  /// Модуль добавления пакета в заказ.
  /// </summary>
  internal class AddOrderItem : LoginRequiredModuleExecutor
  {
    public AddOrderItem()
      : base(AddOrderItemConstants.MethodName, true)
    {
    }

    #region LoginRequiredModuleExecutor Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();

      parameters.Add(new RequestParameter(AddOrderItemConstants.PacksParameter, RequestSet.All, true, false));

      return new ParameterSet(parameters);
    }

    protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
    {
      // The parsed packs are copied into a list so the count can be checked before the first
      // element is read.
      IList<AddedPack> addedPackes =
        new List<AddedPack>(AddedPackesParameterHelper.CreatePacksFromParameterString(parameterSet[
        AddOrderItemConstants.PacksParameter].Value));
      

      // Единственный pack
      if (addedPackes.Count != 1)
        return PrepareDataSet(ResultCodesConstants.ParameterParsingError);

      // A string that yields zero packs, or two or more, has already returned
      // ParameterParsingError above, so only the single remaining pack reaches the edit state.
      DataTable table = MSUserSession.OrderEditState.AddOrderItem(addedPackes[0]);
      return PrepareDataSet(ResultCodesConstants.SuccessCode, table);


    }

    #endregion LoginRequiredModuleExecutor Members
  }
}
