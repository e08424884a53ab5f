/*
 * Loads ModGrp rows by mod group id into the shared DataSet. ArtModGrpGateway filters its own
 * table on the same id.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ModGrpGateway : Gateway
    {
        public ModGrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.ModGrp.TableName) { }

        public void LoadByModGrpId(int modGrpId)
        {
            // A single equality on ModGrpId, with the value bound rather than written into the
            // text.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ModGrp.ModGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ModGrp.ModGrpId, Tables.ModGrp.ModGrpId, modGrpId));
            LoadData(where, parameters);
        }
    }
}
