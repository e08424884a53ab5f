/*
 * Loads discount card rows that match a card code passed as a text parameter. Codes that are too
 * long are dropped before any query is built.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class DCardGateway : Gateway
    {
        public DCardGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.DCard.TableName)
        {
        }

        public void LoadByDCardCode(String dCardCode)
        {
            // A code longer than 30 characters returns at once and loads nothing. A code of
            // exactly 30 characters still queries, and a null code throws NullReferenceException
            // here.
            if (dCardCode.Length > 30)
            { return; }
            // With prefix P and code column D, the filter reads "D=PD".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.DCard.DCardCode);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.DCard.DCardCode, Const.Tables.DCard.DCardCode, dCardCode));

            LoadData(where, parameters);
        }

    }
}
