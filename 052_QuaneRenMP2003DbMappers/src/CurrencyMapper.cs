/*
 * Builds a Currency from one database row: the ID goes to the constructor, the name is read as
 * text and the rate is converted to decimal, so a DBNull rate throws.
 */
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using System;
using System.Data;

namespace QuaneRen.MP2003.DbMappers
{
    public static class CurrencyMapper
    {
        // Конвертирует данные из строки БД в объект Currency
        public static Currency CreateFromRow(DataRow currencyRow)
        {
            Currency result = new Currency(Convert.ToInt32(currencyRow[SyncConst.Currency.CurrencyID]));
            result.CurrencyName = currencyRow[SyncConst.Currency.CurrencyName].ToString();
            result.CurrencyRate = Convert.ToDecimal(currencyRow[SyncConst.Currency.CurrencyRate]);
            return result;
        }
    }
}
