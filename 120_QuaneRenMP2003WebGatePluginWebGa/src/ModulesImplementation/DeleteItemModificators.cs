/*
 * Module that removes the modificators of one order item from the session's order edit state. It
 * takes a single integer item id and returns a data set holding the success code.
 */
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.MSUserSession;
    using QuaneRen.MP2003.MSUserSession.MPCashDeskSession;
    using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
    using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

    internal class DeleteItemModificators : LoginRequiredModuleExecutor
    {
        public DeleteItemModificators()
            :base(DeleteItemModificatorsConstants.MethodName, false)
        {}

        public override ParameterSet GetParameterSet()
        {
            var resultParameterList = new List<RequestParameter>();

            // This is the only parameter, so the module accepts exactly one request value.
            resultParameterList.Add(new IntegerParameter(DeleteItemModificatorsConstants.ItemIdParameter));

            return new ParameterSet(resultParameterList);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            var itemId = parameterSet[DeleteItemModificatorsConstants.ItemIdParameter].AsInteger.IntValue;
            
            // The change touches only the session state; the database context passed in is not
            // used.
            MSUserSession.OrderEditState.DeleteItemModificators(itemId);

            // The success code is returned whenever the delete call does not throw; any exception
            // from it propagates to the caller.
            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
