/*
 * Base for the cash-desk plugin's module executors, building their responses in one fixed layout.
 * The three-argument ExecuteModule stores the context manager and then dispatches to the abstract
 * two-argument overload, so subclasses can read ContextManager during that call. PrepareDataSet
 * always produces a result-code table with one int row and can add a copy of a result table. The
 * base PrepareTable and PrepareResultCode are hidden behind compile errors, so derived code builds
 * responses through PrepareDataSet.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing;

using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport
{
    internal abstract class MPCashDeskModuleExecutor : ModuleExecutorBase
    {
        #region Fields

        /// <summary>
        /// Set only by the three-argument ExecuteModule and kept until the next such call; it stays
        /// null if only the two-argument overload is ever called.
        /// </summary>
        private IDbContextManager contextManager;

        #endregion


        #region Constructors

        protected MPCashDeskModuleExecutor( string eName, bool eIsPostModule )
            : base( eName, eIsPostModule )
        {
        }

        #endregion


        #region Properties

        protected IDbContextManager ContextManager
        {
            get
            {
                return contextManager;
            }
        }

        #endregion


        #region Methods

        public abstract DataSet ExecuteModule( ParameterSet parameterSet, IDbAccessContext context );

        public DataSet ExecuteModule( ParameterSet parameterSet, IDbAccessContext context, IDbContextManager contextManager )
        {
            if ( null == contextManager )
            {
                throw new ArgumentNullException( "contextManager" );
            }

            // Kept in a field rather than passed on, so the overridden two-argument ExecuteModule
            // and its subclasses reach it through ContextManager.
            this.contextManager = contextManager;

            return this.ExecuteModule( parameterSet, context );
        }

        public UserSessionImplementation MSUserSession
        {
            get
            {
                // A direct cast: it throws InvalidCastException if the session is of another type,
                // and yields null if the base session is null.
                return (UserSessionImplementation)base.UserSession;
            }
        }

        protected DataSet PrepareDataSet( int resultCode, DataTable table )
        {
            // The result-code table is built before the null check, so a null table still throws
            // and no data set is returned.
            DataSet dataSet = PrepareDataSet( resultCode );

            if ( null == table )
            {
                throw new ArgumentNullException( "table" );
            }

            // Adding a copy leaves the caller's table, and its name, untouched, and avoids the
            // exception a DataTable raises when added while it already belongs to another DataSet.
            DataTable tableToWrap = table.Copy();
            tableToWrap.TableName = ResponseConstants.resultTableName;

            dataSet.Tables.Add( tableToWrap );

            return dataSet;
        }

        protected DataSet PrepareDataSet( int resultCode )
        {
            DataSet dataSet = new DataSet();

            // Every response starts with this table: one int column and one row, so
            // PrepareDataSet(5) gives a single table whose only cell is 5.
            DataTable resultCodeTable = new DataTable( ResponseConstants.resultCodeSectionName );
            resultCodeTable.Columns.Add( new DataColumn( ResponseConstants.resultCodeNodeName, typeof( int ) ) );

            DataRow resultCodeRow = resultCodeTable.NewRow();
            resultCodeRow[ 0 ] = resultCode;

            resultCodeTable.Rows.Add( resultCodeRow );
            dataSet.Tables.Add( resultCodeTable );

            return dataSet;
        }

        #endregion


        #region IModuleExecutor Members

        /// <summary>
        /// The absent parameter is not inspected; every such case returns the same code.
        /// </summary>
        public override int HandleMandatoryParameterAbsence( RequestParameter parameter )
        {
            return ResultCodesConstants.MandatoryParameterAbsence;
        }

        public override int HandleParameterParsing( RequestParameter parameter )
        {
            return ResultCodesConstants.ParameterParsingError;
        }

        #endregion


        #region Hidden members

        /// <summary>
        /// Because the Obsolete error flag is true, any direct call from derived code fails to
        /// build; calls made through a base-class reference still reach the base methods, since new
        /// only hides them.
        /// </summary>
        [Obsolete ( "Do not use this method in MobileSteward Plugin" , true )]
        protected new DataSet PrepareTable( DataTable table )
        {
            throw new NotSupportedException();
        }

        [Obsolete( "Do not use this method in MobileSteward Plugin", true )]
        protected new DataSet PrepareResultCode( int resultCode )
        {
            throw new NotSupportedException();
        }

        #endregion

    }
}
