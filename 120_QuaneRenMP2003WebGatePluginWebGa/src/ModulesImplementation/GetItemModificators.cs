/*
 * Returns the modifier table for one item. The table is read through the logged-in session's order
 * editing state and wrapped in a success result.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    class GetItemModificators : LoginRequiredModuleExecutor
    {
        public GetItemModificators()
            : base(GetItemModificatorsConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            System.Collections.Generic.List<RequestParameter> paramSet = new System.Collections.Generic.List<RequestParameter>();

            // Declared as an integer parameter so that execution can read it through
            // AsInteger.IntValue.
            paramSet.Add(new IntegerParameter(GetItemModificatorsConstants.ItemIdParamter));

            return new ParameterSet(paramSet);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            int itemId = parameterSet[GetItemModificatorsConstants.ItemIdParamter].AsInteger.IntValue;

            // The lookup goes through OrderEditState, so its result depends on the state this
            // session currently holds.
            DataTable modificatorTable = MSUserSession.OrderEditState.GetItemModificators(itemId);

            return PrepareDataSet(ResultCodesConstants.SuccessCode, modificatorTable);
        }
    }
}
