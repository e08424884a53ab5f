/*
 * Turns a single-row card query result into a DiscountCard. It reads person name, client type,
 * badge number, birthday and discount sum from columns 0 to 4 by position, and takes the card id
 * from the caller.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.Globals.Data;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;


namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess.DataMapping
{
    internal static class DiscountCardMapper
    {
        #region exported methods

        public static DiscountCard ParseFromTable(int cardId, DataTable dataTable)
        {
            // Zero rows and several rows both throw; HttpDataAccess.TryGetCard returns early on an
            // empty table before calling here.
            if (dataTable.Rows.Count != 1)
            {
                throw new ArgumentException("DataTable should contain 1 row!");
            }

            DataRow row = dataTable.Rows[0];

            string personName = row[0].ToString();
            string clientTypeName = row[1].ToString();
            string badgeNumber = row[2].ToString();

            // If DateTimeHelper.LogToDate throws on the column text, the exception is swallowed
            // and the birthday stays at the current time.
            DateTime birthday = DateTime.Now;
            try
            {
                birthday = DateTimeHelper.LogToDate(row[3].ToString());
            }
            catch { }

            int discountSum = 0;

            // A database null means a discount of 0; a value that is not an integer makes
            // int.Parse throw.
            if (row[4] != System.DBNull.Value)
            {
                discountSum = int.Parse(row[4].ToString());
            }

            Money discount = new Money(discountSum);

            return new DiscountCard(cardId, personName, clientTypeName, badgeNumber, birthday, discount);
        }

        #endregion
    }
}
