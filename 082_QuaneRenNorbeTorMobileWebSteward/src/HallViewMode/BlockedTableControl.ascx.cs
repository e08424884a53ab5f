/*
 * Shows the name of a table in a tile that has no click handler, unlike TableControl; a null table
 * throws ArgumentNullException.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    using System;
    using System.Web.UI;

    public partial class BlockedTableControl : UserControl
    {
        public void SetTable(Table table)
        {
            if (table == null)
                throw new ArgumentNullException("table");

            tableLabel.Text = table.Name;
        }
    }
}
