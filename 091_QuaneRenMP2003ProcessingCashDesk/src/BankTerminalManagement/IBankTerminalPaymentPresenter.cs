/*
 * GUI presenter contract for bank terminal payment, adding a terminal status message and a
 * read-only offline number.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.BankTerminalManagement
{
	public interface IBankTerminalPaymentPresenter : IGuiPresenter
	{
        void SetTerminalStatusMessage(String message);

        string OfflineNumber
        {
            get;
        }

    }
}
