/*
 * Shows one cancel reason entry in the quantity editor's popup. It displays the reason text and,
 * on click, passes the reason to QuantityEditorModeControl.ProceedChangingWithCancelReason, which
 * hands it to Controller.AcceptChangesAction.
 */
#region using
using System;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.QuantityEditorMode
{
  public class QuantityEditorCancelReasonControl : 
    System.Web.UI.UserControl
  {
    private CancelReason reason;
    private QuantityEditorModeControl parentControl;

    protected LinkButton selectCancelReasonButton;
    protected QuaneRen.POSWebPanels.WhitePanel WhitePanel1;
    protected Label cancelReasonName;

    /// <summary>
    /// Both arguments must be non-null. The stored values last only for the current request, so the
    /// parent calls this on every load.
    /// </summary>
    public void SetCancelReason(CancelReason reason, QuantityEditorModeControl parentControl)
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
      parentControl.ProceedChangingWithCancelReason(reason);
    }
  }
}
