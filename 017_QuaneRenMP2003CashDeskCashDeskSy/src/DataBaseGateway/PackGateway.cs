/*
 * Loads Pack table rows in four ways: by PackId, by ArtId, by ArtId together with BarcId, or as
 * the default pack of an article. Each method builds a filter whose placeholders are named after
 * their columns. It adds one QueryParam per placeholder and calls the inherited LoadData. The
 * number of QueryParams therefore has to track the number of prefixed placeholders in the filter
 * text.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Pack;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class PackGateway: Gateway
    {
        public PackGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

        public void LoadByPackId(int packId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, PackId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, PackId, PackId, packId) );
            LoadData(filterExpression, queryParams);
        }


        /// <summary>
        /// IsDefault is compared with the literal 1 written into the filter, not with a parameter.
        /// For that reason only the ArtId QueryParam is added. For example, artId 7 selects rows
        /// whose ArtId is 7 and whose IsDefault is 1.
        /// </summary>
        public void LoadDefaultPack(int artId)
        {
            string filterExpression=string.Format("{1}={0}{1} AND {2}=1", 
                QueryParam.ParamsPref, ArtId, IsDefault
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, ArtId, ArtId, artId) );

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


        /// <summary>
        /// Both conditions are joined with AND, so a row must match both values. Each placeholder
        /// gets its own QueryParam, ArtId first and then BarcId, in the same order the filter names
        /// them.
        /// </summary>
        public void LoadByArtIdAndBarcId(int artId, int barcId)
        {
            string filterExpression=string.Format("{1}={0}{1} AND {2}={0}{2}", 
                QueryParam.ParamsPref, ArtId, BarcId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, ArtId, ArtId, artId) );
            queryParams.Add( new QueryParam(tableName, BarcId, BarcId, barcId) );

            LoadData(filterExpression, queryParams);
        }

    }

}
