/*
 * Switches the logged-in user's session into an order state chosen by the request and answers with
 * a success code. GetParameterSet declares an integer order number and a boolean exit flag, and
 * ProceedModuleExecution reads both from the parsed set and calls the session object. The first
 * method fixes what a request may carry, and the second acts on it.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesSettings;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    class EnterOrderEditState : LoginRequiredModuleExecutor
    {
        public EnterOrderEditState()
            : base(EnterOrderEditStateConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterList = new List<RequestParameter>();

            RequestParameter orderNumberParam = new IntegerParameter(
                EnterOrderEditStateConstants.OrderNumberParameter,
                RequestSet.All,
                false,
                true);
            parameterList.Add(orderNumberParam);

            RequestParameter needToExitParam = new BooleanParameter(
                EnterOrderEditStateConstants.NeedToExitToHallViewState,
                RequestSet.All,
                true,
                true);
            parameterList.Add(needToExitParam);

            return new ParameterSet(parameterList);
        }

        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            // The exit flag is read before the branch, so it is read on every call, though only
            // the create path passes it on.
            bool needToExitToHallViewState =
                parameterSet[EnterOrderEditStateConstants.NeedToExitToHallViewState].AsBoolean.BooleanValue;
            // A present order number selects editing that order, and its absence selects creating
            // a new one. For example, a request with order number 15 calls
            // EnterOrderEditState(15), and one without it calls EnterOrderCreateState with the
            // flag.
            if (parameterSet[EnterOrderEditStateConstants.OrderNumberParameter].IsExist)
            {
                int orderNumber =
                    parameterSet[EnterOrderEditStateConstants.OrderNumberParameter].AsInteger.IntValue;

                MSUserSession.EnterOrderEditState(orderNumber);
            }
            else
            {
                MSUserSession.EnterOrderCreateState(needToExitToHallViewState);
            }

            return
                PrepareDataSet(
                    ResultCodesConstants.SuccessCode);
        }
    }
}
