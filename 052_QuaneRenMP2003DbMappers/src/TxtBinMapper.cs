/*
 * Builds a TxtBin from one data row, copying id, text and key, and setting the class only when the
 * stored integer is a defined TxtBinCls value.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    public static class TxtBinMapper
    {
        public static TxtBin CreateFromRow(DataRow row)
        {
            TxtBin bin = new TxtBin(Convert.ToInt32(row[SyncConst.TxtBin.TxtBinID]));
            Int32 typeValue = Convert.ToInt32(row[SyncConst.TxtBin.TxtBinCls]);

            // An undefined class value is skipped, leaving TxtBinCls at whatever the constructor
            // set.
            if (Enum.IsDefined(typeof(TxtBinCls), typeValue))
            {
                bin.TxtBinCls = (TxtBinCls)typeValue;
            }

            bin.TxtBinText = row[SyncConst.TxtBin.TxtBinText].ToString();
            bin.TxtBinKey = Convert.ToInt32(row[SyncConst.TxtBin.TxtBinKey]);

            return bin;
        }
    }
}
