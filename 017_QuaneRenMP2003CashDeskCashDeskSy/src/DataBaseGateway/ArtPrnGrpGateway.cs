/*
 * Loads the ArtPrnGrp rows of one article id into the shared DataSet, using one equality and one
 * bound parameter.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ArtPrnGrpGateway : Gateway
    {
        public ArtPrnGrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.ArtPrnGrp.TableName) { }

        public void LoadByArtId(int artId)
        {
            // Clause marker and QueryParam both use the ArtPrnGrp.ArtId column name, which is how
            // the value finds its place.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ArtPrnGrp.ArtId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ArtPrnGrp.ArtId, Tables.ArtPrnGrp.ArtId, artId));
            LoadData(where, parameters);
        }
    }
}
