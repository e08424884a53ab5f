/*
 * Adds one package of an article's default pack to the order the current user is editing. The
 * request carries an article id. ProceedModuleExecution looks up that article's non-deleted pack
 * flagged as default. If exactly one such pack exists, it hands that pack, with a quantity of one
 * package, to the session's order edit state, and returns the order table that call produces
 * together with the success code; otherwise it throws an OperationException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals.OutsideConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.Globals.Units;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class AddTarificationItem : LoginRequiredModuleExecutor
    {
        public AddTarificationItem()
            : base(AddTarificationItemConstants.MethodName, false)
        {
        }


        /// <summary>
        /// Declares a single integer parameter, the article id read back in ProceedModuleExecution.
        /// </summary>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterList
                 = new List<RequestParameter>();
            parameterList.Add(new IntegerParameter(
                AddTarificationItemConstants.TarificationArtyIdParameter));
            return new ParameterSet(parameterList);
        }


        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            int tarificationArtID = parameterSet[AddTarificationItemConstants.TarificationArtyIdParameter].AsInteger.IntValue;


            // Selects the pack id where the article column equals the bound parameter, the delete
            // flag is 0 and the default flag is 1. The placeholder is QueryParam.ParamsPref
            // followed by the article column name, matching the QueryParam built from the same
            // constant below.
            string sqlText = string.Format(
                "SELECT {0} FROM {1} WHERE {2}={3}{2} AND {4} = 0 AND {5} = 1"
                , SyncConst.Pack.PackID
                , SyncConst.Pack.TableName
                , SyncConst.Pack.ArtID
                , QueryParam.ParamsPref
                , SyncConst.DelFlagField
                , SyncConst.Pack.IsDefault);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(
                SyncConst.Pack.TableName, SyncConst.Pack.ArtID, 
                SyncConst.Pack.ArtID, tarificationArtID));
            PrepQuery query = new PrepQuery(sqlText, queryParams);
            DataTable resultTable = context.ExecSql(query);
            // Zero matches and several matches both fail: an article with two packs flagged
            // default gives a count of 2 and throws just as one with none does.
            if (resultTable.Rows.Count != 1)
            {
                throw new OperationException(CultureStrings.TarificationArtNotHasveDefaultPack);
            }
            else
            {
                int defaultPackID = Convert.ToInt32(resultTable.Rows[0][SyncConst.Pack.PackID]);
                // The quantity is always one whole package; the caller cannot choose a different
                // amount through this module.
                Quantity quantity = new Quantity(1, Quantity.QuantityTypes.Package);
                AddedPack addedPack = new AddedPack(defaultPackID, quantity);
                // The edit state returns the resulting order data, which is sent back so the
                // client can redraw the order.
                DataTable currentOrderData = MSUserSession.OrderEditState.AddOrderItem(addedPack);
                return PrepareDataSet(ResultCodesConstants.SuccessCode, currentOrderData);
            }
        }
    }
}
