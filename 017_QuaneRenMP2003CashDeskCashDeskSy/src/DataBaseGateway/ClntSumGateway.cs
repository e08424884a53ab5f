/*
 * Loads client sum rows for one client, narrowed further by loyalty club and optionally by
 * currency. Each method writes an AND-joined filter whose placeholders all reuse the prefix. It
 * adds one parameter per placeholder in the same order and calls the inherited LoadData against
 * the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ClntSumGateway : Gateway
    {
        public ClntSumGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet, Const.Tables.ClntSum.TableName)
        {
        }



        public void LoadByClntId(Int32 clntId)
        {
            // With prefix P and client column C, the filter reads "C=PC".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.ClntSum.ClntId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntSum.ClntId, Const.Tables.ClntSum.ClntId, clntId));

            LoadData(where, parameters);
        }

        public void LoadByClntIdAndLoyaltyClubIdAndCurrencyId(Int32 clntId, Int32 loyaltyClubId, Int32 currencyId)
        {
            // With prefix P and columns C, L and U, the text becomes "C=PC and L=PL and U=PU".
            // Only rows matching all three values are selected.
            String where = String.Format("{1}={0}{1} and {2}={0}{2} and {3}={0}{3}",
                QueryParam.ParamsPref, 
                Const.Tables.ClntSum.ClntId,
                Const.Tables.ClntSum.LoyaltyClubId,
                Const.Tables.ClntSum.CurrencyId);

            QueryParamCollection parameters = new QueryParamCollection();
            // The parameters are added in client, club, currency order, the same order as the
            // placeholders in the filter text.
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntSum.ClntId, Const.Tables.ClntSum.ClntId, clntId));
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntSum.LoyaltyClubId, Const.Tables.ClntSum.LoyaltyClubId, loyaltyClubId));
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntSum.CurrencyId, Const.Tables.ClntSum.CurrencyId, currencyId));

            LoadData(where, parameters);
        }
        /// <summary>
        /// This is the same as the three-column load without the currency condition, so a client
        /// can get one row per currency here.
        /// </summary>
        public void LoadByClntIdAndLoyaltyClubId(Int32 clntId, Int32 loyaltyClubId)
        {
            // With prefix P and columns C and L, the filter reads "C=PC and L=PL".
            String where = String.Format("{1}={0}{1} and {2}={0}{2}",
                QueryParam.ParamsPref,
                Const.Tables.ClntSum.ClntId,
                Const.Tables.ClntSum.LoyaltyClubId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntSum.ClntId, Const.Tables.ClntSum.ClntId, clntId));
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntSum.LoyaltyClubId, Const.Tables.ClntSum.LoyaltyClubId, loyaltyClubId));

            LoadData(where, parameters);
        }

    }
}
