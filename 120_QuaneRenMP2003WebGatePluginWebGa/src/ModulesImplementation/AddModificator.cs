/*
 * Handles a request to add a modificator, as an executor built on LoginRequiredModuleExecutor. It
 * declares two integer parameters, a pack id and a parent item id, and reads them back under the
 * same constant names. It then passes them to the current session's order edit state and returns
 * that call's table with a success code.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class AddModificator : LoginRequiredModuleExecutor
    {
        public AddModificator()
            : base(AddModificatorConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterCollection = new List<RequestParameter>();

            parameterCollection.Add(new IntegerParameter(AddModificatorConstants.PackIdParameter));
            parameterCollection.Add(new IntegerParameter(AddModificatorConstants.ParentItemIdParameter));

            return new ParameterSet(parameterCollection);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            // These lookups must use the same constants declared in GetParameterSet, because
            // values are found by name.
            int packId = parameterSet[AddModificatorConstants.PackIdParameter].AsInteger.IntValue;
            int parentItemId = parameterSet[AddModificatorConstants.ParentItemIdParameter].AsInteger.IntValue;

            // If the edit state throws here, no success result is built. Otherwise the returned
            // table is the only data sent back besides the result code.
            DataTable modificatorTable = MSUserSession.OrderEditState.AddModificator(packId, parentItemId);

            return PrepareDataSet(ResultCodesConstants.SuccessCode, modificatorTable);
        }
    }
}
