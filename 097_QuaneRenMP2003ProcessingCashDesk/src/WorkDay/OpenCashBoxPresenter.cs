/*
 * Presenter for opening the cash box, using the generic ChildBaseForm as its view rather than a
 * dedicated form. It passes the main form and controller to the PCashDeskPresenter base. Its
 * ControllerInfo carries a picture and the F3 fast key, but no name or description.
 */
using System;

using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskHardware;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.ProcessingCashDeskSystem;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    public class OpenCashBoxPresenter :
        PCashDeskPresenter<OpenCashBoxController, IOpenCashBoxPresenter, ChildBaseForm<OpenCashBoxController, IOpenCashBoxPresenter>>,
        IOpenCashBoxPresenter
    {
		#region Constructors

		public OpenCashBoxPresenter(MainForm.MainFormView mainForm, OpenCashBoxController controller)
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
                // Name and description are empty strings, unlike the cash calculator and cash I/O
                // presenters, which read theirs from CultureStrings.
                info.Description = String.Empty;
                info.Name = String.Empty;
                info.Picture = PictureResources.OpenCashBoxControllerPicture;
                info.SmallPicture = PictureResources.OpenCashBoxControllerPicture;

                // The F3 key is read only when a profile exists, so a null Profile leaves FastKey
                // unassigned.
                if (Profile != null)
                    info.FastKey = Profile.FastKeys[FastKeys.Fk_F3];

                return info;
            }
        }

		#endregion
	}
}
