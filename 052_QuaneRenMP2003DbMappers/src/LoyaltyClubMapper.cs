/*
 * Builds a LoyaltyClub from a row. ID, name, currency and the two account type IDs are required,
 * because Convert.ToInt32 throws on DBNull. The PIN prompt flag is optional.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class LoyaltyClubMapper
    {
        public static LoyaltyClub CreateFromRow(DataRow clubRow)
        {
            LoyaltyClub club = new LoyaltyClub();
            club.LoyaltyClubID = Convert.ToInt32(clubRow[SyncConst.LoyaltyClub.LoyaltyClubID]);
            club.LoyaltyClubName = clubRow[SyncConst.LoyaltyClub.LoyaltyClubName].ToString();
            club.CurrencyID = Convert.ToInt32(clubRow[SyncConst.LoyaltyClub.CurrencyID]);
            club.AccumAccountTypeID = Convert.ToInt32(clubRow[SyncConst.LoyaltyClub.AccumAccountTypeID]);
            club.BonusAccountTypeID = Convert.ToInt32(clubRow[SyncConst.LoyaltyClub.BonusAccountTypeID]);
            // When the column is DBNull, AskPINCode keeps the default from the LoyaltyClub
            // constructor.
            if (!Convert.IsDBNull(clubRow[SyncConst.LoyaltyClub.AskPINCode]))
            {
                club.AskPINCode = DataMapperHelper.DbDataToBool(clubRow[SyncConst.LoyaltyClub.AskPINCode]);
            }            
            return club;
        }

    }

}
