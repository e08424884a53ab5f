/*
 * Lists articles, each with a pack and its price for the session's sales area, optionally narrowed
 * by group, article or pack. Prices come from joining each pack's price rows to the sales area
 * through the price level, so only packs priced at that area's level appear; every joined table is
 * limited to rows with DELFLAG 0. When the profile enables alternative groups, the query also
 * joins the article-to-extended-group table, and the group filter tests extended group ids instead
 * of the article's own group. Without a pack id, only default packs are returned; rows are ordered
 * by article name.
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
    internal class Nomenclature : LoginRequiredModuleExecutor
    {
        public Nomenclature()
            : base(NomenclatureConstants.MethodName, false)
        {
        }


        /// <summary>
        /// All three ids act as optional filters: each is applied only when IsExist reports it was
        /// sent.
        /// </summary>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterList
                = new List<RequestParameter>();
            parameterList.Add(new IntegerParameter(
                NomenclatureConstants.GroupIdParameter, RequestSet.All, false, true));
            parameterList.Add(new IntegerParameter(
                NomenclatureConstants.ArtIdParameter, RequestSet.All, false, true));
            parameterList.Add(new IntegerParameter(
                NomenclatureConstants.PackIdParameter, RequestSet.All, false, true));
            return new ParameterSet(parameterList);
        }


        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            if (!MSUserSession.ProfileHelper.UseAlternativeGroups)
            {
                // The base text joins ART, PACK, PACKPRC and SAREA. Its only bound value is the
                // sales area, named ParamsPref plus the sales area column to match the QueryParam
                // added below. It ends with a space so appended conditions attach cleanly.
                string sqlText = string.Format(@" SELECT ART.ARTID, ART.GRPID, ART.ARTNAME,   
PACK.PACKID, PACK.PACKNAME, PACK.PACKDTYPE, PACK.QUANTMASK, PACKPRC.PACKPRICE  
FROM ART 
INNER JOIN PACK   ON ART.ARTID = PACK.ARTID AND PACK.DELFLAG = 0 
INNER JOIN PACKPRC    ON PACK.PACKID = PACKPRC.PACKID AND PACKPRC.DELFLAG = 0 
INNER JOIN SAREA    ON PACKPRC.PRCLEVELID = SAREA.PRCLEVELID AND SAREA.DELFLAG = 0   
WHERE ART.DELFLAG = 0 AND SAREA.SAREAID = {0}{1} ", 
                    QueryParam.ParamsPref, SyncConst.SArea.SAreaID);
                // Read from the session, so the area that decides prices cannot be set by the
                // request.
                int sAreaID = MSUserSession.SAreaId;



                QueryParamCollection queryParams = new QueryParamCollection();
                queryParams.Add(new QueryParam(SyncConst.SArea.TableName,
                    SyncConst.SArea.SAreaID, SyncConst.SArea.SAreaID, sAreaID));



                // Filters are qualified with the table name because the joins bring the same
                // column names from several tables; ARTID, for example, exists in both ART and
                // PACK.
                if (parameterSet[NomenclatureConstants.GroupIdParameter].IsExist)
                {
                    int grpID = parameterSet[NomenclatureConstants.GroupIdParameter].AsInteger.IntValue;
                    sqlText += string.Format(
                        " AND {1}.{2} = {0}{3} ",
                        QueryParam.ParamsPref
                        , SyncConst.ART.TableName
                        , SyncConst.ART.GrpID
                        , SyncConst.ART.GrpID);
                    queryParams.Add(new QueryParam(SyncConst.ART.TableName,
                        SyncConst.ART.GrpID, SyncConst.ART.GrpID, grpID));
                }


                if (parameterSet[NomenclatureConstants.ArtIdParameter].IsExist)
                {
                    int artID = parameterSet[NomenclatureConstants.ArtIdParameter].AsInteger.IntValue;
                    sqlText += string.Format(
                        " AND {1}.{2} = {0}{3} ",
                        QueryParam.ParamsPref
                        , SyncConst.ART.TableName
                        , SyncConst.ART.ArtID
                        , SyncConst.ART.ArtID);
                    queryParams.Add(new QueryParam(SyncConst.ART.TableName,
                        SyncConst.ART.ArtID, SyncConst.ART.ArtID, artID));
                }


                // A pack id selects that pack even when it is not the default. Without one, the
                // literal condition default flag = 1 is added with no parameter. For example,
                // group id 5 and no pack id give AND ART.GrpID=prefix+GrpID AND PACK.IsDefault = 1
                // ORDER BY ART.ARTNAME, with constant values substituted.
                if (parameterSet[NomenclatureConstants.PackIdParameter].IsExist)
                {
                    int packID = parameterSet[NomenclatureConstants.PackIdParameter].AsInteger.IntValue;
                    sqlText += string.Format(
                        " AND {1}.{2} = {0}{3} ",
                        QueryParam.ParamsPref
                        , SyncConst.Pack.TableName
                        , SyncConst.Pack.PackID
                        , SyncConst.Pack.PackID);
                    queryParams.Add(new QueryParam(SyncConst.Pack.TableName,
                        SyncConst.Pack.PackID, SyncConst.Pack.PackID, packID));
                }
                else
                {
                    sqlText += string.Format(
                        " AND {0}.{1} = 1 ",
                        SyncConst.Pack.TableName,
                        SyncConst.Pack.IsDefault);
                }


                // ORDER BY is appended after all optional conditions so it ends the statement.
                sqlText += " ORDER BY ART.ARTNAME ";
                PrepQuery query = new PrepQuery(sqlText, queryParams);
                DataTable resultTable = context.ExecSql(query);
                return PrepareDataSet(ResultCodesConstants.SuccessCode, resultTable);
            }
            else
            {
                // Same base text as the regular branch plus an inner join on ARTEXTGRP, so
                // articles not linked to any non-deleted extended group are left out.
                string sqlText = string.Format(@" SELECT ART.ARTID, ART.GRPID, ART.ARTNAME,   
PACK.PACKID, PACK.PACKNAME, PACK.PACKDTYPE, PACK.QUANTMASK, PACKPRC.PACKPRICE  
FROM ART 
INNER JOIN PACK   ON ART.ARTID = PACK.ARTID AND PACK.DELFLAG = 0 
INNER JOIN PACKPRC    ON PACK.PACKID = PACKPRC.PACKID AND PACKPRC.DELFLAG = 0 
INNER JOIN SAREA    ON PACKPRC.PRCLEVELID = SAREA.PRCLEVELID AND SAREA.DELFLAG = 0     
INNER JOIN ARTEXTGRP ON ART.ARTID = ARTEXTGRP.ARTID AND ARTEXTGRP.DELFLAG = 0  
WHERE ART.DELFLAG = 0 AND SAREA.SAREAID = {0}{1} ",
                    QueryParam.ParamsPref, SyncConst.SArea.SAreaID);
                int sAreaID = MSUserSession.SAreaId;



                QueryParamCollection queryParams = new QueryParamCollection();
                queryParams.Add(new QueryParam(SyncConst.SArea.TableName,
                    SyncConst.SArea.SAreaID, SyncConst.SArea.SAreaID, sAreaID));



                // The group filter here tests ARTEXTGRP's extended group id, so the id sent should
                // be one of the extended group ids that LoadGroups returns in this mode.
                if (parameterSet[NomenclatureConstants.GroupIdParameter].IsExist)
                {
                    int grpID = parameterSet[NomenclatureConstants.GroupIdParameter].AsInteger.IntValue;
                    sqlText += string.Format(
                        " AND {1}.{2} = {0}{3} ",
                        QueryParam.ParamsPref
                        , SyncConst.ArtExtGrp.TableName
                        , SyncConst.ArtExtGrp.ExtGrpID
                        , SyncConst.ArtExtGrp.ExtGrpID);
                    queryParams.Add(new QueryParam(SyncConst.ArtExtGrp.TableName,
                         SyncConst.ArtExtGrp.ExtGrpID, SyncConst.ArtExtGrp.ExtGrpID, grpID));
                }


                // The article and pack filters and the default-pack fallback below match the
                // regular branch exactly.
                if (parameterSet[NomenclatureConstants.ArtIdParameter].IsExist)
                {
                    int artID = parameterSet[NomenclatureConstants.ArtIdParameter].AsInteger.IntValue;
                    sqlText += string.Format(
                        " AND {1}.{2} = {0}{3} ",
                        QueryParam.ParamsPref
                        , SyncConst.ART.TableName
                        , SyncConst.ART.ArtID
                        , SyncConst.ART.ArtID);
                    queryParams.Add(new QueryParam(SyncConst.ART.TableName,
                        SyncConst.ART.ArtID, SyncConst.ART.ArtID, artID));
                }


                if (parameterSet[NomenclatureConstants.PackIdParameter].IsExist)
                {
                    int packID = parameterSet[NomenclatureConstants.PackIdParameter].AsInteger.IntValue;
                    sqlText += string.Format(
                        " AND {1}.{2} = {0}{3} ",
                        QueryParam.ParamsPref
                        , SyncConst.Pack.TableName
                        , SyncConst.Pack.PackID
                        , SyncConst.Pack.PackID);
                    queryParams.Add(new QueryParam(SyncConst.Pack.TableName,
                        SyncConst.Pack.PackID, SyncConst.Pack.PackID, packID));
                }
                else
                {
                    sqlText += string.Format(
                        " AND {0}.{1} = 1 ",
                        SyncConst.Pack.TableName,
                        SyncConst.Pack.IsDefault);
                }


                sqlText += " ORDER BY ART.ARTNAME ";
                PrepQuery query =  new PrepQuery(sqlText, queryParams);
                DataTable resultTable = context.ExecSql(query);
                return PrepareDataSet(ResultCodesConstants.SuccessCode, resultTable);

            }
        }
    }
}
