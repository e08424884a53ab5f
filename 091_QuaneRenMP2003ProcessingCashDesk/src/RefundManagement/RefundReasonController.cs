/*
 * Lets the cashier pick a refund reason from those stored for the profile's sales area, and
 * reports whether one was chosen. ShowModal stores the class and clears the last choice. It
 * returns true only when RefundReasonSpecify closed the form with a reason.
 */
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement
{
    public class RefundReasonController : GuiController<IRefundReasonPresenter>
    {
        private TxtBin[] reasons;
        private TxtBin selectedReason;
        private TxtBinCls txtBinCls;
        private bool isAccept;

        public RefundReasonController(ISession session)
            : base(session)
        {            
        }

        internal TxtBin SelectedReason
        {
            get
            {
                return selectedReason;
            }
        }

        public TxtBin[] Reasons
        {
            get
            {
                // Loaded once, on first read, using the class set by the first ShowModal, and then
                // kept for the life of the controller.
                if (reasons == null)
                {
                    reasons = GetReasons();
                }

                return reasons;
            }
        }               

        public bool ShowModal(TxtBinCls txtBinCls)
        {
            this.txtBinCls = txtBinCls;
            selectedReason = null;
            // With no reasons, the form is never shown and false is returned.
            if (Reasons.Length == 0)
            {
                return false;
            }
            isAccept = false;
            Presenter.ShowModal();
            return isAccept;
        }

        public void Cancel()
        {
            Hide(false);
        }

        public void RefundReasonSpecify(TxtBin reason)
        {
            // A null reason is ignored and the form stays open.
            if (reason == null)
            {
                return;
            }
            selectedReason = reason;
            Hide(true);
        }

        private TxtBin[] GetReasons()
        {
            return Session.GetGateway<ITxtBinGateway>().Load(Profile.SareaId, txtBinCls);
        }

        private void Hide(bool isAccept)
        {
            this.isAccept = isAccept;
            Hide();
        }
    }
}
