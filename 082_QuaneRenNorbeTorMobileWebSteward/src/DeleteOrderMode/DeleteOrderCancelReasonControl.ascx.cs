/*
 * Shows one selectable cancel reason on the whole-order deletion screen: it displays the reason
 * text and, when clicked, passes that reason to DeleteOrderModeControl.ApplyChanges.
 */
#region using
using System;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode
{
  public class DeleteOrderCancelReasonControl :
    System.Web.UI.UserControl
  {
    protected LinkButton selectCancelReasonButton;
    protected Label cancelReasonName;

    /// <summary>
    /// These are plain instance fields, not view state, so SetCancelReason must run again on each
    /// request before the click handler fires.
    /// </summary>
    private DeleteOrderModeControl parentControl;
    private CancelReason reason;

    public void SetCancelReason(CancelReason reason, DeleteOrderModeControl parentControl)
    {
      if (reason == null)
        throw new ArgumentNullException("reason");
      if (parentControl == null)
        throw new ArgumentNullException("parentControl");

      this.reason = reason;
      this.parentControl = parentControl;
      cancelReasonName.Text = reason.Text;
    }

    protected void selectCancelReasonButton_Click(object sender, EventArgs e)
    {
      parentControl.ApplyChanges(reason);
    }
  }
}
