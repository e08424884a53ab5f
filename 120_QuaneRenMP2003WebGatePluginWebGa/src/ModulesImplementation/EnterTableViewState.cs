/*
 * Handles the request that switches a logged-in user's session into the table view for one hall
 * and table, and returns only a success code.
 */
using System.Data;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;

using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation {
    internal class EnterTableViewState:LoginRequiredModuleExecutor {
        public EnterTableViewState():base(EnterTableViewStateConstants.MethodName, false) {
        }

        /// <summary>
        /// Declares the two integer parameters that ProceedModuleExecution reads back by the same
        /// constant names.
        /// </summary>
        public override ParameterSet GetParameterSet() {
            List<RequestParameter> parameterDescriptions = new List<RequestParameter>();
            parameterDescriptions.Add(new IntegerParameter(EnterTableViewStateConstants.HallIdParameter));
            parameterDescriptions.Add(new IntegerParameter(EnterTableViewStateConstants.TableIdParameter));
            return new ParameterSet(parameterDescriptions);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context) {
            DataSet result;
            
            // The locker is static, so entering table view is serialized across every instance and
            // session of this module, not just per request.
            lock(enterTableLocker) {
                int hallId = parameterSet[EnterTableViewStateConstants.HallIdParameter].AsInteger.IntValue;
                int tableId = parameterSet[EnterTableViewStateConstants.TableIdParameter].AsInteger.IntValue;

                // An exception from the session call leaves the lock and skips building the
                // success data set.
                MSUserSession.EnterTableViewState(hallId, tableId, context);
                result = PrepareDataSet(ResultCodesConstants.SuccessCode);
            }

            return result;
        }

        private static object enterTableLocker = new object();
    }
}
