/*
 * Renders one selectable table tile. SetTable checks for nulls, stores the table and its hall view
 * parent, and shows the name; a click hands the stored table back to the parent to open the table
 * view.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    using System;
    using System.Web.UI;

    public partial class TableControl : UserControl
    {
        private Table table;
        private HallViewModeControl parentControl;

        public void SetTable(Table table, HallViewModeControl parentControl)
        {
            if (table == null)
                throw new ArgumentNullException("table");
            if (parentControl == null)
                throw new ArgumentNullException("parentControl");

            this.table = table;
            this.parentControl = parentControl;

            tableLabel.Text = table.Name;
        }

        /// <summary>
        /// The fields are plain instance fields, so SetTable must have run on this instance in the
        /// same request before the click is handled.
        /// </summary>
        protected void tableSelectButtom_Click(object sender, EventArgs e)
        {
            parentControl.SetTableViewMode(table);
        }
    }
}
