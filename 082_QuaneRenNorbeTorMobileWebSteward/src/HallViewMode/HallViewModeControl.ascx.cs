/*
 * Shows the tables of the controller's current hall in a multicolumn grid, one child control per
 * table chosen by its ordered state, and lets the user go back to hall selection or open a table.
 * Every handler wraps its controller call the same way. A ServerOperationFailedException is logged
 * and its message shown as a warning, while any other exception is logged and shown as an error.
 * Navigation itself is left to the controller.
 */
using System;
using System.Web.UI.WebControls;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Properties;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    public class HallViewModeControl
        : MobileStewardModeControl<HallViewModeController, IHallViewModeController>
    {
        protected Label hallNameLabel;
        protected MulticolumnTableControl hallViewModePlaceHolder;
        protected ImageButton refreshButton;
        protected ImageButton backToHallSelectModeButton;

        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            try
            {
                // The grid's column count comes from settings before any table control is added.
                hallViewModePlaceHolder.ColumnsCount = Settings.Default.ColumnsCountTableSelect;
                hallNameLabel.Text = Controller.Hall.Name;
                var tables = Controller.LoadHallTables();
                // The three conditions are exclusive and cover every state, so each table gets
                // exactly one control: Free gets a TableControl, InUse an OrderedTableControl, and
                // any other state a BlockedTableControl.
                foreach (var table in tables)
                {
                    if (table.TableOrderedState == TableState.Free)
                    {
                        TableControl control = (TableControl)LoadControl(UrlHelper.HallViewModeTableControl);
                        control.SetTable(table, this);
                        hallViewModePlaceHolder.Controls.Add(control);
                    }

                    if (table.TableOrderedState == TableState.InUse)
                    {
                        OrderedTableControl control = (OrderedTableControl)LoadControl(UrlHelper.HallViewModeOrderedTableControl);
                        control.SetTable(table, this);
                        hallViewModePlaceHolder.Controls.Add(control);
                    }

                    if (table.TableOrderedState != TableState.Free && table.TableOrderedState != TableState.InUse)
                    {
                        BlockedTableControl control = (BlockedTableControl)LoadControl(UrlHelper.HallViewModeBlockedTableControl);
                        // Unlike the other two, the blocked control receives only the table, not
                        // this mode control.
                        control.SetTable(table);
                        hallViewModePlaceHolder.Controls.Add(control);
                    }
                }

                // A pending controller message is shown after the grid is built, and only when no
                // exception stopped the load first.
                if (Controller.NeedToShowMessage)
                    ShowWarning(Controller.MessageToShow);
            }
            catch (ServerOperationFailedException exception)
            {
                Log.Write(exception, this);
                ShowWarning(exception.Message);
            }
            catch (Exception exception)
            {
                Log.Write(exception, this);
                ShowError(exception);
            }
        }

        protected void backToHallSelectModeButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.BackToHallSelectMode();
            }
            catch (ServerOperationFailedException exception)
            {
                Log.Write(exception, this);
                ShowWarning(exception.Message);
            }
            catch (Exception exception)
            {
                Log.Write(exception, this);
                ShowError(exception);
            }
        }

        protected void refreshButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Public entry for opening a table view; errors are reported on this control the same way
        /// as in the other handlers.
        /// </summary>
        public void SetTableViewMode(Table table)
        {
            try
            {
                Controller.SetTableViewMode(table);
            }
            catch (ServerOperationFailedException exception)
            {
                Log.Write(exception, this);
                ShowWarning(exception.Message);
            }
            catch (Exception exception)
            {
                Log.Write(exception, this);
                ShowError(exception);
            }
        }
}
}
