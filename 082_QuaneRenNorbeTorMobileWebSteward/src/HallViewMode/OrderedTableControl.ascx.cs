/*
 * Shows one table's name as a link; a click asks the owning hall-view control to switch to the
 * view of that table. SetTable must be called first, because the click handler relies on the
 * stored fields.
 */
using System;
using System.Web.UI.WebControls;
using System.Web;

namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
	public partial class OrderedTableControl : System.Web.UI.UserControl
	{
		private Table table;
		private HallViewModeControl parentControl;

		public void SetTable(Table table,HallViewModeControl parentControl)
		{
            if (table == null) throw new ArgumentNullException("table");
            if (parentControl == null) throw new ArgumentNullException("parentControl");

			this.table = table;
			this.parentControl = parentControl;
			tableLabel.Text= table.Name;
		}

		protected void tableSelectButtom_Click(object sender, EventArgs e)
		{
			parentControl.SetTableViewMode(table);
		}
	}
}
