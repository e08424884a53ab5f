/*
 * Shows one cancel reason as a clickable item; a click hands that reason to the owning delete-mode
 * control so it can continue deleting packs. SetCancelReason must run first, because the click
 * handler relies on the fields it stores.
 */
using System;
using System.Web.UI.WebControls;
using QuaneRen.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode
{
	public partial class CancelReasonItem : System.Web.UI.UserControl
	{
		private CancelReason reason;
		private DeleteOrderItemsModeControl parentControl;

        public void SetCancelReason(CancelReason reason, DeleteOrderItemsModeControl parentControl)
		{
            if (reason == null) throw new ArgumentNullException("reason");
            if (parentControl == null) throw new ArgumentNullException("parentControl");

            this.reason = reason;
			this.parentControl = parentControl;

			cancelReasonName.Text= reason.Text;
		}
		
		/// <summary>
		/// Uses the reason and parent stored by SetCancelReason; if that was never called, both are
		/// still null here.
		/// </summary>
		protected void selectCancelReasonButton_Click(object sender, EventArgs e)
		{
			parentControl.ProceedPackDeleting(reason);
		}
	}
}
