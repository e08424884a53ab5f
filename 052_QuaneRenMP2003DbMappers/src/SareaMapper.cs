/*
 * Builds a SArea from a row. The ID and price level go, together with the caller's ISAreaLoader,
 * to the constructor. Cash profile, firm and name are always set, while currency and the PIN
 * prompt flag are set only when not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class SareaMapper
    {

        /// <summary>
        /// The loader comes first in the parameter list here, unlike PackMapper, where it comes
        /// after the row.
        /// </summary>
        public static SArea CreateFromRow(ISAreaLoader sareaLoader, DataRow sareaRow)
        {
			int sAreaId = Convert.ToInt32(sareaRow[SyncConst.SArea.SAreaID]);
			int prcLevelId = Convert.ToInt32(sareaRow[SyncConst.SArea.PrcLevelID]);
			SArea result = new SArea(sareaLoader, sAreaId, prcLevelId);
			result.CashProfileID = Convert.ToInt32(sareaRow[SyncConst.SArea.CashProfileID]);
			result.FirmID = Convert.ToInt32(sareaRow[SyncConst.SArea.FirmID]);
			result.SAreaName = sareaRow[SyncConst.SArea.SAreaName].ToString();
            // A DBNull currency or PIN flag leaves that property at the SArea constructor's value.
            if (!Convert.IsDBNull(sareaRow[SyncConst.SArea.CurrencyID]))
            {
                result.CurrencyID = Convert.ToInt32(sareaRow[SyncConst.SArea.CurrencyID]);
            }
            if(!Convert.IsDBNull(sareaRow[SyncConst.SArea.AskPINCode]))
            {
                result.AskPINCode = DataMapperHelper.DbDataToBool(sareaRow[SyncConst.SArea.AskPINCode]);
            }
            return result;
        }


    }

}
