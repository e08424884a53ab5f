/*
 * Presenter for printing a copy of a receipt, using the generic ChildBaseForm as its view and
 * passing the main form and controller to the PCashDeskPresenter base. Its ControllerInfo gives
 * only a picture, used for both sizes, and the F6 fast key from the profile.
 */
using System;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    public class ReceiptCopyPresenter :
        PCashDeskPresenter<ReceiptCopyController, IReceiptCopyPresenter, ChildBaseForm<ReceiptCopyController, IReceiptCopyPresenter>>,
        IReceiptCopyPresenter
{
		#region Constructors

		public ReceiptCopyPresenter(MainForm.MainFormView mainForm, ReceiptCopyController controller)
            :
            base(mainForm, controller)
        { }
		#endregion

		#region Properties

		public ControllerInfo ControllerInfo
        {
            get
            {
                ControllerInfo info = new ControllerInfo();
                // No localized text is assigned, so the name and description stay empty strings.
                info.Description = String.Empty;
                info.Name = String.Empty;
                info.Picture = PictureResources.ReceiptCopyControllerPicture;
                info.SmallPicture = PictureResources.ReceiptCopyControllerPicture;

                // F6 is looked up only when a profile is loaded; with a null Profile, FastKey is
                // not set.
                if (Profile != null)
                    info.FastKey = Profile.FastKeys[FastKeys.Fk_F6];

                return info;
            }
        }

		#endregion
	}
}
