/*
 * Deletes a saved order through the session's table view, optionally recording a cancel reason.
 * GetParameterSet declares a required order number plus three integer parameters named TxtBinId,
 * TxtBinCls and TxtBinKey. ProceedModuleExecution reads the order number and builds a
 * CancelReasonInfo only when TxtBinId was sent. It hands both to
 * MSUserSession.TableViewState.DeleteOrder and answers with the success code.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class DeleteOrder : LoginRequiredModuleExecutor
    {
        /// <summary>
        /// Registers the module under DeleteOrderConstants.MethodName and passes false through to
        /// the base executor unchanged.
        /// </summary>
        public DeleteOrder()
            : base(DeleteOrderConstants.MethodName, false)
        {

        }

        /// <summary>
        /// Получить описание параметров запроса
        /// </summary>
        /// <returns></returns>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> requestParameters = new List<RequestParameter>();
            // Only the order number is declared with true as the third argument; the three TxtBin
            // parameters pass false there and are treated as optional below.
            requestParameters.Add(new IntegerParameter(DeleteOrderConstants.OrderNumberParameter,
                RequestSet.All, true, true));
            requestParameters.Add(new IntegerParameter(DeleteOrderConstants.TxtBinIdParameter,
                RequestSet.All, false, true));

            requestParameters.Add(new IntegerParameter(DeleteOrderConstants.TxtBinClsParameter,
                RequestSet.All, false, true));

            requestParameters.Add(new IntegerParameter(DeleteOrderConstants.TxtBinKeyParameter,
                RequestSet.All, false, true));

            return new ParameterSet(requestParameters);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            int orderNumber = parameterSet[DeleteOrderConstants.OrderNumberParameter].AsInteger.IntValue;

            CancelReasonInfo cancelInfo = null;
            // Only the presence of TxtBinId is checked; when it is there, TxtBinCls and TxtBinKey
            // are read as well, so the three are expected together. Without TxtBinId, cancelInfo
            // stays null and the delete runs with no reason.
            if (parameterSet[DeleteOrderConstants.TxtBinIdParameter].IsExist)
            {
                int TxtBinId = parameterSet[DeleteOrderConstants.TxtBinIdParameter].AsInteger.IntValue;
                int TxtBinCls = parameterSet[DeleteOrderConstants.TxtBinClsParameter].AsInteger.IntValue;
                int TxtBinKey = parameterSet[DeleteOrderConstants.TxtBinKeyParameter].AsInteger.IntValue;

                cancelInfo = new CancelReasonInfo(TxtBinId, TxtBinCls, TxtBinKey);
            }
            // Exceptions from the delete are not caught here, so the success code is reached only
            // when DeleteOrder returns normally.
            MSUserSession.TableViewState.DeleteOrder(orderNumber, cancelInfo);

            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
	}
}
