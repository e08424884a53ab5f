/*
 * Fills the ArtExtGrp table of the shared DataSet through the base Gateway. One overload takes
 * every row of one ext group. The other takes only rows whose joined Art row is not flagged in
 * DELFLAG and whose name contains a text fragment.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ArtExtGrpGateway : Gateway
    {
        public ArtExtGrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.ArtExtGrp.TableName) { }

        public void LoadByExtGrpId(int extGrpId)
        {
            // The clause compares the column with a marker made of QueryParam.ParamsPref plus that
            // same column name. The QueryParam added below must carry that name for the value to
            // bind.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ArtExtGrp.ExtGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ArtExtGrp.ExtGrpId, Tables.ArtExtGrp.ExtGrpId, extGrpId));
            LoadData(where, parameters);
        }

        public void LoadByExtGrpId(int extGrpId, string text)
        {
            // A full SELECT rather than a WHERE clause, so it goes through the PrepQuery overload
            // of LoadData. It returns only ArtExtGrp columns (ar.*), and extGrpId is written into
            // the text as a number.
            string where = string.Format("SELECT ar.* FROM {1} ar inner join {2} a on a.{3} = ar.{4} where ar.{7}={9} and lower(a.{5}) like {0}{5} and a.{6}=0 and ar.{6}=0 ",
                QueryParam.ParamsPref, Tables.ArtExtGrp.TableName, Tables.Art.TableName, Tables.Art.ArtId, Tables.ArtExtGrp.ArtId, Tables.Art.ArtName, 
                "DELFLAG", Tables.ArtExtGrp.ExtGrpId, text, extGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            // Lowering the pattern and the column makes the match case-insensitive: text "Tea"
            // becomes "%tea%", which matches "Green tea".
            parameters.Add(new QueryParam(Tables.Art.TableName, Tables.Art.ArtName, Tables.Art.ArtName, ("%" + text + "%").ToLower()));

            LoadData(new PrepQuery(where, parameters));
        }
    }
}
