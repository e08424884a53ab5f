/*
 * Answers a request that takes no parameters with the caller's profile settings. Two flags, one
 * for alternative groups and one for editing quantity for partial types, are read from the
 * session's profile helper. ProfileParametersTableHelper turns them into a table, which is
 * returned with the success code.
 */
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
  internal class GetProfileParameters : LoginRequiredModuleExecutor
  {
    public GetProfileParameters()
      : base(GetProfileParametersConstants.MethodName, false)
    {
    }


    #region Methods

    #region LoginRequiredModuleExecutor Members

    /// <summary>
    /// An empty parameter array means the request declares no inputs at all.
    /// </summary>
    public override ParameterSet GetParameterSet() => new ParameterSet(new RequestParameter[0]);

    protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
    {
      bool useAlternativeGroups = MSUserSession.ProfileHelper.UseAlternativeGroups;
      bool editQuantityForPartialTypes = MSUserSession.ProfileHelper.EditQuantityForPartialTypes;

      ProfileParametersTableHelper helper = new ProfileParametersTableHelper();
      DataTable table = helper.CreateProfileParametersTable(useAlternativeGroups,
        editQuantityForPartialTypes);

      return PrepareDataSet(ResultCodesConstants.SuccessCode, table);
    }

    #endregion LoginRequiredModuleExecutor Members

    #endregion Methods
  }
}
