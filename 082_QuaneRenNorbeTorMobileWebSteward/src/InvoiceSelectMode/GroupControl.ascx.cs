/*
 * One group entry in the invoice selection list. SetGroup stores the group and fills its name
 * label, and clicking the button passes the stored group to the controller's SetCurrentGroup.
 */
using System;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    public class GroupControl
        : MobileStewardControl<InvoiceSelectModeController, IInvoiceSelectModeController>
    {
        private Group group;
        private InvoiceSelectModeControl parentControl;
        protected LinkButton groupSelectButton;
        protected Label groupNameLabel;

        protected override void ProceedPageLoad(object sender, EventArgs e)
        {
        }

        public void SetGroup(Group group, InvoiceSelectModeControl parentControl)
        {
            // Both arguments are checked before any field is assigned, so a call that throws
            // leaves the control unchanged.
            if (group == null)
                throw new ArgumentNullException("group");

            if (parentControl == null)
                throw new ArgumentNullException("parentControl");

            this.parentControl = parentControl;
            this.group = group;
            groupNameLabel.Text = group.Name;
        }

        protected void groupSelectButton_Click(object sender, EventArgs e)
        {
            // The stored group is passed to the controller; this click handler shows nothing
            // itself.
            Controller.SetCurrentGroup(group);
        }
    }
}
