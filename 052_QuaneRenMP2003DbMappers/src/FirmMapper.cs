/*
 * Builds a Firm from one row. ID and name are always set, while currency, loyalty club and the PIN
 * prompt flag are set only when their column is not DBNull; otherwise they keep whatever the Firm
 * constructor gave them.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class FirmMapper
    {

        public static Firm CreateFromRow(DataRow firmRow)
        {
            Firm firm = new Firm();
            firm.FirmID = Convert.ToInt32(firmRow[SyncConst.Firm.FirmID]);
            firm.FirmName = firmRow[SyncConst.Firm.FirmName].ToString();
            // Optional column: a DBNull here leaves CurrencyID untouched instead of throwing in
            // Convert.ToInt32.
            if (!Convert.IsDBNull(firmRow[SyncConst.Firm.CurrencyID]))
            {
                firm.CurrencyID = Convert.ToInt32(firmRow[SyncConst.Firm.CurrencyID]);
            }
            if (!Convert.IsDBNull(firmRow[SyncConst.Firm.LoyaltyClubID]))
            {
                firm.LoyaltyClubID = Convert.ToInt32(firmRow[SyncConst.Firm.LoyaltyClubID]);
            }
            if(!Convert.IsDBNull(firmRow[SyncConst.Firm.AskPINCode]))
            {
                firm.AskPINCode = DataMapperHelper.DbDataToBool(firmRow[SyncConst.Firm.AskPINCode]);
            }
            return firm;
        }

    }

}
