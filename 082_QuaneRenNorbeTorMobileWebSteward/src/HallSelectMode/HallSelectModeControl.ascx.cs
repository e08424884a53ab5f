/*
 * Builds the hall selection screen. Each load asks the controller for the halls and adds one
 * HallControl per hall to a multicolumn table, and a hall click comes back through SetHallViewMode
 * to the controller. A ServerOperationFailedException is shown as a warning with its message, and
 * any other exception is logged and shown as an error.
 */
#region using
using System;
using System.Collections.Generic;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode
{
  public class HallSelectModeControl :
    MobileStewardModeControl<HallSelectModeController, IHallSelectModeController>
  {
    protected QuaneRen.POSWebPanels.MulticolumnTableControl hallSelectPlaceHolder;

    protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
    {
      try
      {
        hallSelectPlaceHolder.ColumnsCount = Properties.Settings.Default.ColumnsCountHallSelect;

        // The hall controls are rebuilt on every load, so the buttons exist again when a postback
        // raises their click.
        List<Hall> halls = new List<Hall>(Controller.LoadHalls());
        foreach (Hall hall in halls)
        {
          HallControl control =
            (HallControl)Page.LoadControl("~/HallSelectMode/HallControl.ascx");
          control.SetHall(hall, this);
          hallSelectPlaceHolder.Controls.Add(control);
        }
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }

    public void SetHallViewMode(Hall hall)
    {
      try
      {
        Controller.SetHallViewMode(hall);
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }
  }
}
