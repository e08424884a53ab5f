/*
 * Works on TxtBin table rows by TxtBinId, optionally narrowed by TxtBinCls. Both Add methods pass
 * their filter to the inherited AddData, and LoadByTxtBinId passes the same single-column filter
 * to LoadData. Every placeholder in a filter has one QueryParam named after the same column.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.TxtBin;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class TxtBinGateway: Gateway
    {
        public TxtBinGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}


        public void AddByTxtBinIdAndTxtBinCls(int txtBinId, int txtBinCls)
        {
            // Two placeholders, TxtBinId then TxtBinCls, joined with AND. The two QueryParams
            // below are added in that same order.
            string filterExpression=string.Format("{1}={0}{1} AND {2}={0}{2}", 
                QueryParam.ParamsPref, TxtBinId, TxtBinCls
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, TxtBinId, TxtBinId, txtBinId) );
            queryParams.Add( new QueryParam(tableName, TxtBinCls, TxtBinCls, txtBinCls) );
            AddData(filterExpression, queryParams);
        }

        
        /// <summary>
        /// Drops the TxtBinCls condition, so it matches every TxtBinCls value for the given
        /// TxtBinId.
        /// </summary>
        public void AddByTxtBinId(int txtBinId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, TxtBinId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, TxtBinId, TxtBinId, txtBinId) );
            AddData(filterExpression, queryParams);
        }


        /// <summary>
        /// Same filter and parameter as AddByTxtBinId, ending in LoadData instead of AddData.
        /// </summary>
        public void LoadByTxtBinId(int txtBinId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, TxtBinId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, TxtBinId, TxtBinId, txtBinId) );
            LoadData(filterExpression, queryParams);
        }

    }

    
}
