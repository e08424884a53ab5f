/*
 * Renders one hall button for the hall selection screen. SetHall stores the hall and its parent
 * and shows the name, and a click asks the parent to switch to that hall's view.
 */
#region using
using System;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode
{
  public class HallControl :
    System.Web.UI.UserControl
  {
    private Hall hall;
    private HallSelectModeControl parentControl;

    protected LinkButton selectHallButton;
    protected Label hallNameLabel;

    public void SetHall(Hall eHall, HallSelectModeControl parentControl)
    {
      // Both arguments are required, and a null argument throws ArgumentNullException before any
      // field changes.
      if (eHall == null)
        throw new ArgumentNullException("eHall");
      if (parentControl == null)
        throw new ArgumentNullException("parentControl");

      hall = eHall;
      this.parentControl = parentControl;
      hallNameLabel.Text = hall.Name;
    }

    protected void selectHallButton_Click(object sender, EventArgs e)
    {
      parentControl.SetHallViewMode(hall);
    }
  }
}
