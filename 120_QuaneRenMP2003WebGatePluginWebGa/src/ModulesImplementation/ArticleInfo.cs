/*
 * Returns the data for one article as seen from the caller's sales area. A parameterised SQL query
 * joins the article with its non-deleted packages and their prices at the sales area's price
 * level. It also attaches, when present, the stock left for each package in that area. The article
 * id comes from the integer request parameter and the sales area id from the session, and both are
 * bound as query parameters rather than written into the text.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
  /// <summary>
  /// Модуль загрузки информации по блюду.
  /// </summary>
  internal class ArticleInfo : LoginRequiredModuleExecutor
  {
    public ArticleInfo()
      : base(ArticleInfoConstants.MethodName, false)
    {
    }


    #region LoginRequiredModuleExecutor Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();

      parameters.Add(new IntegerParameter(ArticleInfoConstants.ArticleIdParameter, RequestSet.All, true, true));

      return new ParameterSet(parameters);
    }

    protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
    {
      // The query yields one row per package that has a price at the area's price level. An
      // article with no such package gives an empty table, which is still returned with the
      // success code. A package with no stock row gets RESTQUANT 0 through the CASE over the left
      // join.
      string sqlText = @" SELECT ART.ARTID, ART.ARTSNAME, ART.ARTNAME,   (CASE WHEN REST.RESTQUANT IS NULL THEN " +
        @" 0 ELSE REST.RESTQUANT END )  AS RESTQUANT, PACK.PACKID, PACK.PACKNAME,   PACK.ISDEFAULT, PACK.PACKDTYPE, " +
        @"PACK.QUANTMASK, PACKPRC.PACKPRICE  FROM ART INNER JOIN   PACK ON ART.ARTID = PACK.ARTID AND " +
        @"PACK.DELFLAG = 0 INNER JOIN   PACKPRC ON PACK.PACKID = PACKPRC.PACKID AND PACKPRC.DELFLAG = 0 INNER JOIN   " +
        @"SAREA ON PACKPRC.PRCLEVELID = SAREA.PRCLEVELID AND SAREA.DELFLAG = 0 LEFT OUTER JOIN   REST ON " +
        @"PACK.PACKID = REST.PACKID AND REST.SAREAID = SAREA.SAREAID AND REST.DELFLAG = 0  WHERE ART.DELFLAG = 0 AND " +
        @"SAREA.SAREAID = {0}{1} AND ART.ARTID = {0}{2} ";

      // {0} becomes the parameter prefix, and {1} and {2} become the same sales area and article
      // id field names that name the QueryParam entries added below.
      sqlText = string.Format(sqlText, QueryParam.ParamsPref, SyncConst.SArea.SAreaID, SyncConst.ART.ArtID);

      var queryPars = new QueryParamCollection();
      // parameters values for the query
      var saId = MSUserSession.SAreaId;
      var articleId = parameterSet[ArticleInfoConstants.ArticleIdParameter].AsInteger.IntValue;

      queryPars.Add(new QueryParam(SyncConst.SArea.TableName, SyncConst.SArea.SAreaID,
        SyncConst.SArea.SAreaID, saId));
      queryPars.Add(new QueryParam(SyncConst.ART.TableName, SyncConst.ART.ArtID,
        SyncConst.ART.ArtID, articleId));

      var query = new PrepQuery(sqlText, queryPars);
      var table = context.ExecSql(query);

      return PrepareDataSet(ResultCodesConstants.SuccessCode, table);
    }

    #endregion LoginRequiredModuleExecutor Members
  }
}
