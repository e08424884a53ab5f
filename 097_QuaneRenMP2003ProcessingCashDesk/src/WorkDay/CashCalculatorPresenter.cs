/*
 * Presenter for the cash calculator screen. The constructor passes the main form and controller to
 * the shared PCashDeskPresenter base. ControllerInfo describes the screen with localized text,
 * large and small pictures, and the F5 fast key from the active profile.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    /// <summary>
    /// Калькулятор наличных.
    /// </summary>
    public class CashCalculatorPresenter : PCashDeskPresenter<CashCalculatorController, ICashCalculatorPresenter, CashCalculatorView>,
        ICashCalculatorPresenter
    {
		#region Constructors

		public CashCalculatorPresenter(MainForm.MainFormView mainForm, CashCalculatorController controller)
            :
            base(mainForm, controller)
        { }
		#endregion

		#region Properties

		public ControllerInfo ControllerInfo
        {
            get
            {
                // A new ControllerInfo is built on every read, so changes made to a returned
                // object do not carry over to the next call.
                ControllerInfo info = new ControllerInfo();
                info.Description = CultureStrings.CashCalcControllerDesc;
                info.Name = CultureStrings.CashCalcControllerName;
                info.Picture = PictureResources.CashCalcControllerPicture;
                info.SmallPicture = PictureResources.CashCalcControllerPictureSmall;

                // With no profile loaded, the fast-key table is not indexed and FastKey is left
                // unassigned.
                if (Profile != null)
                    info.FastKey = Profile.FastKeys[FastKeys.Fk_F5];

                return info;
            }
        }

		#endregion
	}
}
