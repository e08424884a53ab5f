/*
 * Answers whether an order item has modificators for a logged-in user: the item id is declared as
 * an integer request parameter, read back during execution and passed to the session's order-edit
 * state, and the yes or no answer is sent as one of two result codes.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class HasModificators : LoginRequiredModuleExecutor
    {
        #region Constructors

        public HasModificators() 
            : base(HasModificatorsConstants.MethodName, false)
        {
        }
        
        #endregion


        #region IModuleExecutor Members

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();

            parameters.Add(new IntegerParameter(HasModificatorsConstants.ItemIdParameter));

            return new ParameterSet(parameters);
        }

                
        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            // The value is looked up with the same constant that GetParameterSet registered, so
            // the two names must stay in step.
            int itemId = parameterSet[HasModificatorsConstants.ItemIdParameter].AsInteger.IntValue;
            bool result = MSUserSession.OrderEditState.HasModificators(itemId);

            // The boolean travels back as a result code rather than as a data table, so callers
            // read the answer from the code itself.
            if (result)
            {
                return PrepareDataSet(ResultCodesConstants.BooleanTrueResult);
            }

            return PrepareDataSet(ResultCodesConstants.BooleanFalseResult);
        }
        

        #endregion
    }
}
