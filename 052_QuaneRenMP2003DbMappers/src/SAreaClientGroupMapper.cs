using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using SAreaClntGrp = QuaneRen.MP2003.Globals.SyncConst.SAreaClntGrp;

namespace QuaneRen.MP2003.DbMappers
{
    /// <summary>
    /// Maps a link between a sales area and a client group.
    /// </summary>
    public static class SAreaClientGroupMapper
    {
        public static SAreaClientGroup CreateFromRow(DataRow row, IClientGroupLoader clientGroupLoader)
        {
            Int32? discId = null;
            Int32? bonusId = null;

            // Discount and bonus ids are optional; DBNull becomes null rather than zero.
            if (!Convert.IsDBNull(row[SAreaClntGrp.DiscID]))
            {
                discId = Convert.ToInt32(row[SAreaClntGrp.DiscID]);
            }
            if (!Convert.IsDBNull(row[SAreaClntGrp.BonusID]))
            {
                bonusId = Convert.ToInt32(row[SAreaClntGrp.BonusID]);
            }

            // Only ids are passed; the discount and bonus objects themselves are not loaded here.
            SAreaClientGroup clntgrp = new SAreaClientGroup(Convert.ToInt32(row[SAreaClntGrp.SAreaID]), Convert.ToInt32(row[SAreaClntGrp.ClntGrpID]), discId, bonusId, clientGroupLoader);
            
            //Обрати внимание - не задаем значения таблицам-справочикам (Disc, Bonus). В данном приложении на клиенте
            //эти таблицы не понадобятся (если вдруг понадобятся - можно задать)

            return clntgrp;
        }
    }
}
