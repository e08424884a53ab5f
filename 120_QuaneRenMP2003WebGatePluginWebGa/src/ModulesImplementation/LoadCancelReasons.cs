/*
 * Loads the cancel-reason text records linked to the cashier's sales area: it builds a join query
 * from sync-table constants, binds the session's area id as a named parameter, runs the query on
 * the supplied database context and returns the rows with a success code.
 */
using System.Collections.Generic;

using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using System.Data;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class LoadCancelReasons : LoginRequiredModuleExecutor
    {

        #region Constructors

        public LoadCancelReasons() 
            : base(LoadCancelReasonsConstants.MethodName, false)
        {
        }
        
        #endregion


        #region IModuleExecutor Members

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();

            return new ParameterSet(parameters);
        }

                
        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            // Placeholder {0} is the text table and {1} the area link table, joined on their text
            // ids; {4}{5} puts the parameter prefix before the area-id column name to form the
            // parameter's name, and rows of both tables must have a zero delete flag.
            string query = "SELECT {0}.* FROM {0}, {1} " +
                "WHERE {0}.{2} = {1}.{3} AND {1}.{5}={4}{5} AND {1}.{6}=0 AND {0}.{6}=0 " +
                "AND ({0}.{7} = 3 OR {0}.{7} = 4)";

            query = String.Format(query, 
                SyncConst.TxtBin.TableName,
                SyncConst.SAreaTxtBin.TableName,
                SyncConst.TxtBin.TxtBinID,
                SyncConst.SAreaTxtBin.TxtBinID, 
                QueryParam.ParamsPref,
                SyncConst.SAreaTxtBin.SAreaID, 
                SyncConst.DelFlagField,
                SyncConst.TxtBin.TxtBinCls);


            // The area always comes from the session, never from the request, which declares no
            // parameters.
            int sAreaId = MSUserSession.SAreaId;

            QueryParamCollection paramCollection = new QueryParamCollection();
            // The parameter is named after the area-id column so that it matches the prefixed
            // token written into the query text.
            paramCollection.Add(new QueryParam(SyncConst.SAreaTxtBin.TableName,
                SyncConst.SAreaTxtBin.SAreaID, SyncConst.SAreaTxtBin.SAreaID, sAreaId));

            PrepQuery cancelReasonsQuery = new PrepQuery(query, paramCollection);

            DataTable result = context.ExecSql(cancelReasonsQuery);

            return PrepareDataSet(ResultCodesConstants.SuccessCode, result);
        }
        

        #endregion
    }
}
