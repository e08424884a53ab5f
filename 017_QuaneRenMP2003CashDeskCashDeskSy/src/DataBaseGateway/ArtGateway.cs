/*
 * Fetches rows of the Art table by ArtCode, ArtId or GrpId. Every method follows the same steps:
 * it builds a one-condition filter that compares a column with a parameter named after that
 * column. It then wraps the integer argument in a QueryParam for the same column and hands both to
 * the inherited LoadData or AddData. The Add methods reuse the Load filters unchanged and differ
 * only in which base call they end with. The constructor ties the gateway to the statically
 * imported TableName.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Art;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class ArtGateway: Gateway
    {
        public ArtGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}


        public void LoadByArtCode(int artCode)
        {
            // Index 0 is the parameter prefix and index 1 the column, so the text is the column
            // name, '=', then the prefix joined to the column name again. Index 1 is used twice,
            // which is why the prefix comes first in the argument list.
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, ArtCode
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            // The column constant in this QueryParam matches the placeholder in the filter above.
            // tableName is the inherited field, not the imported TableName constant.
            queryParams.Add( new QueryParam(tableName, ArtCode, ArtCode, artCode) );
            LoadData(filterExpression, queryParams);
        }

        
        public void LoadByArtId(int artId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, ArtId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, ArtId, ArtId, artId) );
            LoadData(filterExpression, queryParams);
        }
    
        public void LoadByGrpId(int grpId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, GrpId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, GrpId, GrpId, grpId) );
            LoadData(filterExpression, queryParams);
        }
    
    
        /// <summary>
        /// Same ArtId filter and parameter as LoadByArtId, but the pair goes to AddData instead of
        /// LoadData.
        /// </summary>
        public void AddByArtId(int artId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, ArtId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, ArtId, ArtId, artId) );
            AddData(filterExpression, queryParams);
        }

        /// <summary>
        /// Mirrors LoadByArtCode, ending in AddData rather than LoadData.
        /// </summary>
        public void AddByArtCode(int artCode)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, ArtCode
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, ArtCode, ArtCode, artCode) );
            AddData(filterExpression, queryParams);
        }

    }

}
