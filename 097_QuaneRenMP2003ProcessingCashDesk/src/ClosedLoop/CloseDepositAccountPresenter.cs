/*
 * Presenter for closing a deposit account: it hands the main form and controller to
 * PCashDeskPresenter, which is typed against CloseDepositAccountView, and it implements
 * ICloseDepositAccountPresenter by supplying display metadata.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
	public class CloseDepositAccountPresenter : PCashDeskPresenter
		<CloseDepositAccountController, ICloseDepositAccountPresenter, CloseDepositAccountView>
		, ICloseDepositAccountPresenter
	{
        public CloseDepositAccountPresenter(MainFormView mainForm, CloseDepositAccountController controller)
            : base(mainForm, controller)
        {
        }

        public Controllers.ControllerInfo ControllerInfo
        {
            get 
            {
                // A new ControllerInfo is built on every read, so callers never share one
                // instance; the same close-account picture fills both the large and small picture
                // slots.
                return new QuaneRen.MP2003.ProcessingCashDesk.Controllers.ControllerInfo
                {
                    Description = CultureStrings.CloseDepositLoopControllerDesc,
                    Name = CultureStrings.CloseDepositLoopControllerName,
                    Picture = PictureResources.CloseAccountPicture,
                    SmallPicture = PictureResources.CloseAccountPicture
                };
            }
        }
	}
}
