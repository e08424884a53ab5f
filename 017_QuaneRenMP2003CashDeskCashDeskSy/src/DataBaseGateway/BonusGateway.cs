/*
 * Loads bonus rows with a given bonus id. It builds a single-parameter filter and calls the
 * inherited LoadData, which fills the DataSet passed to the constructor.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class BonusGateway : Gateway
    {
        public BonusGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.Bonus.TableName)
        {
        }


        public void LoadByBonusId(Int32 bonusId)
        {
            // With prefix P and column B, the filter reads "B=PB".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.Bonus.BonusId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.Bonus.BonusId, Const.Tables.Bonus.BonusId, bonusId));

            LoadData(where, parameters);
        }


     
    }
}
