/*
 * Builds a DiscountCard from a one-row query result, reading owner name, remark, barcode, valid
 * date and balance by column positions 0 to 4, with the card id supplied by the caller.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess.DataMapping
{
	internal static class DiscountCardMapper
	{
		public static DiscountCard ParseFromTable(Int32 cardId, DataTable dataTable)
		{
			if (dataTable.Rows.Count != 1)
				throw new ArgumentException("DataTable should contain 1 row!");

			DataRow dataRow = dataTable.Rows[0];
			String ownerName = dataRow[0].ToString();
			String remark = dataRow[1].ToString();
			String barcode = dataRow[2].ToString();
			// If the date text in column 3 cannot be converted, the exception is swallowed and the
			// card keeps the current time.
			DateTime validDate = DateTime.Now;
			try
			{
				validDate = DateTimeHelper.LogToDate(dataRow[3].ToString());
			}
			catch { }
			// A database null becomes a balance of 0; any other value must parse as an integer or
			// Int32.Parse throws.
			Int32 balance = dataRow[4] != DBNull.Value ? Int32.Parse(dataRow[4].ToString()) : 0;

			return new DiscountCard(cardId, ownerName, remark, barcode, validDate, new Money(balance));
		}
	}
}
