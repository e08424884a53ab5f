/*
 * Runs a module's work only for a registered session and turns the plugin's known failures into
 * result-code responses rather than letting them escape. ExecuteModule first checks the session,
 * then calls the subclass's ProceedModuleExecution. State, restaurant-service, printing and
 * operation exceptions are logged and mapped each to its own code. Printing and operation failures
 * also carry an error table built from the exception. Any other exception type propagates
 * unchanged.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.RestaurantServiceSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport
{
    internal abstract class LoginRequiredModuleExecutor : MPCashDeskModuleExecutor
    {
        #region Constructors

        public LoginRequiredModuleExecutor( string eName, bool eIsPostModule )
            : base( eName, eIsPostModule )
        {
        }

        #endregion


        #region Methods

        public override DataSet ExecuteModule( ParameterSet parameterSet, IDbAccessContext context )
        {

            // Without a registered session the subclass body never runs, and the caller gets a
            // data set holding only the AuthenticationIsNeeded code.
            if ( false == this.IsSessionRegistered )
            {
                return this.PrepareDataSet( ( int )ResultCodesConstants.AuthenticationIsNeeded );
            }

            try
            {
                // Catch clauses are tried in the order written, so if one of these exception types
                // derives from another, the first matching clause decides the code.
                return this.ProceedModuleExecution( parameterSet, context );
            }
            catch ( StateException exception )
            {
                Log.Write( exception, this );

                return this.PrepareDataSet( ( int )ResultCodesConstants.PluginInvalidState );
            }
            catch ( RestaurantServiceException exception )
            {
                Log.Write( exception, this );

                return this.PrepareDataSet( ( int )ResultCodesConstants.RestaurantServiceInteractionError );
            }
            catch ( PrintException exception )
            {
                Log.Write( exception, this );

                ErrorTableHelper errorTableHelper = new ErrorTableHelper();

                // The response holds the result-code table plus a copy of the error table renamed
                // to the result table name, as PrepareDataSet(int, DataTable) does.
                return this.PrepareDataSet( ( int )ResultCodesConstants.PrintingFailed, errorTableHelper.PrepareErrorTable( exception ) );
            }
            catch ( OperationException exception )
            {
                Log.Write( exception, this );

                ErrorTableHelper errorTableHelper = new ErrorTableHelper();

                return this.PrepareDataSet( ( int )ResultCodesConstants.OperationFailed, errorTableHelper.PrepareErrorTable( exception ) );
            }
        }

        /// <summary>
        /// Subclasses put their real work here; it runs only after the session check, and the four
        /// exception types above are turned into result codes.
        /// </summary>
        protected abstract DataSet ProceedModuleExecution( ParameterSet parameterSet, IDbAccessContext context );

        #endregion

    }
}
