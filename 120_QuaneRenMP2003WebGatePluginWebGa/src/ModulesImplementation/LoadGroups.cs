/*
 * Returns the list of product groups. It reads either the regular group table or, when the user's
 * profile enables alternative groups, the extended group table restricted to the session's sales
 * area. Both branches build the same kind of query: non-deleted rows, optional filters on group id
 * and parent group id, ordered by name. The alternative branch aliases its id, name and parent
 * columns to the regular group column names, so callers get the same column names from either
 * source.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals.Enumerations;
using QuaneRen.MP2003.Globals.OutsideConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.DataProviders;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;



namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class LoadGroups : LoginRequiredModuleExecutor
    {
        public LoadGroups()
            : base(LoadGroupsConstants.MethodName, false)
        {
        }


        /// <summary>
        /// Both ids are treated as optional: ProceedModuleExecution tests IsExist on each, so
        /// either, both or neither may narrow the result.
        /// </summary>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterList
                = new List<RequestParameter>();
            parameterList.Add(new IntegerParameter(
                LoadGroupsConstants.GroupIdParameter, RequestSet.All, false, true));
            parameterList.Add(new IntegerParameter(
                LoadGroupsConstants.ParentGroupIdParameter, RequestSet.All, false, true));
            return new ParameterSet(parameterList);
        }


        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            // The profile flag picks one source table for the whole request; the two sources are
            // never mixed.
            if (!MSUserSession.ProfileHelper.UseAlternativeGroups)
            {
                // The update number column is returned alongside id, name and parent id. The base
                // text ends with a space so each appended fragment starts cleanly.
                string sqlText = string.Format(
                        "SELECT {1}, {2}, {3}, {5} FROM {0} WHERE {4}=0 "
                        , SyncConst.Grp.TableName
                        , SyncConst.Grp.GrpID
                        , SyncConst.Grp.GrpName
                        , SyncConst.Grp.ParentGrpID
                        , SyncConst.DelFlagField
                        , SyncConst.UpdateNumField
                        );

                QueryParamCollection queryParams = new QueryParamCollection();
                // Each filter is appended only when its parameter is present. Its placeholder is
                // ParamsPref plus the column name, and its QueryParam is built from the same
                // column constant. With both ids sent, the text reads WHERE DelFlagField=0 AND
                // GrpID=prefix+GrpID AND ParentGrpID=prefix+ParentGrpID ORDER BY GrpName, using
                // the constants' values.
                if (parameterSet[LoadGroupsConstants.GroupIdParameter].IsExist)
                {
                    sqlText += string.Format(
                        "AND {1}={0}{1} ",
                        QueryParam.ParamsPref,
                        SyncConst.Grp.GrpID);
                    queryParams.Add(new QueryParam(SyncConst.Grp.TableName,
                        SyncConst.Grp.GrpID, SyncConst.Grp.GrpID,
                        parameterSet[LoadGroupsConstants.GroupIdParameter].AsInteger));
                }

                if (parameterSet[LoadGroupsConstants.ParentGroupIdParameter].IsExist)
                {
                    sqlText += string.Format(
                        "AND {1}={0}{1} ",
                        QueryParam.ParamsPref,
                        SyncConst.Grp.ParentGrpID);
                    queryParams.Add(new QueryParam(SyncConst.Grp.TableName,
                        SyncConst.Grp.ParentGrpID, SyncConst.Grp.ParentGrpID,
                        parameterSet[LoadGroupsConstants.ParentGroupIdParameter].AsInteger));
                }

                // ORDER BY is appended last so it follows every optional condition.
                sqlText += string.Format(
                        "ORDER BY {0} ",
                        SyncConst.Grp.GrpName);

                PrepQuery query = new PrepQuery(sqlText, queryParams);
                DataTable resultTable = context.ExecSql(query);
                return PrepareDataSet(ResultCodesConstants.SuccessCode, resultTable);
            }
            else
            {
                // The sales area comes from the session, not the request, so a caller sees only
                // its own area's extended groups.
                int sAreaID = MSUserSession.SAreaId;
                // Format items 8 to 10 rename the extended id, name and parent columns to the
                // regular group column names. The sales area condition is fixed in the base text
                // and bound by the first parameter added below.
                string sqlText = string.Format(
                      "SELECT {1} AS {8}, {2} AS {9}, {3} AS {10}, {5} FROM {0} WHERE {4}=0 AND {7}={6}{7} "
                      , SyncConst.ExtGrp.TableName
                      , SyncConst.ExtGrp.ExtGrpID
                      , SyncConst.ExtGrp.ExtGrpName
                      , SyncConst.ExtGrp.ParentExtGrpID
                      , SyncConst.DelFlagField
                      , SyncConst.UpdateNumField
                      , QueryParam.ParamsPref
                      , SyncConst.ExtGrp.SAreaID
                      , SyncConst.Grp.GrpID
                      , SyncConst.Grp.GrpName
                      , SyncConst.Grp.ParentGrpID
                      );

                QueryParamCollection queryParams = new QueryParamCollection();
                queryParams.Add(new QueryParam(SyncConst.ExtGrp.TableName,
                        SyncConst.ExtGrp.SAreaID, SyncConst.ExtGrp.SAreaID,
                        sAreaID));

                // These filters mirror the regular branch but test the extended columns, so ids
                // sent in this mode must be extended group ids.
                if (parameterSet[LoadGroupsConstants.GroupIdParameter].IsExist)
                {
                    sqlText += string.Format(
                        "AND {1}={0}{1} ",
                        QueryParam.ParamsPref,
                        SyncConst.ExtGrp.ExtGrpID);
                    queryParams.Add(new QueryParam(SyncConst.ExtGrp.TableName,
                        SyncConst.ExtGrp.ExtGrpID, SyncConst.ExtGrp.ExtGrpID,
                        parameterSet[LoadGroupsConstants.GroupIdParameter].AsInteger));
                }

                if (parameterSet[LoadGroupsConstants.ParentGroupIdParameter].IsExist)
                {
                    sqlText += string.Format(
                        "AND {1}={0}{1} ",
                        QueryParam.ParamsPref,
                        SyncConst.ExtGrp.ParentExtGrpID);
                    queryParams.Add(new QueryParam(SyncConst.ExtGrp.TableName,
                        SyncConst.ExtGrp.ParentExtGrpID, 
                        SyncConst.ExtGrp.ParentExtGrpID,
                        parameterSet[LoadGroupsConstants.ParentGroupIdParameter].AsInteger));
                }

                // Sorting uses the extended name column, which the select list exposes under the
                // regular name.
                sqlText += string.Format(
                        "ORDER BY {0} ",
                        SyncConst.ExtGrp.ExtGrpName);

                PrepQuery query = new PrepQuery(sqlText, queryParams);
                DataTable resultTable = context.ExecSql(query);
                return PrepareDataSet(ResultCodesConstants.SuccessCode, resultTable);
            }
        }
    }
}
