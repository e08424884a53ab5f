/*
 * Presenter for cash input and output at the desk, plus a bare child form typed for the same
 * controller and presenter interface. The presenter hands the main form and controller to the
 * PCashDeskPresenter base. Its ControllerInfo reports a localized name and description, a picture
 * and the F2 fast key from the profile.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.Entities.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    /// <summary>
    /// Кассовый ввод/вывод наличных.
    /// </summary>
    public class CashIOPresenter : PCashDeskPresenter<CashIOController, ICashIOPresenter, CashIOView>,
        ICashIOPresenter
    {
		#region Constructors

		public CashIOPresenter(MainForm.MainFormView mainForm, CashIOController controller)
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
                info.Description = CultureStrings.CashIOControllerDesc;
                info.Name = CultureStrings.CashIOControllerName;
                info.Picture = PictureResources.CashIOControllerPicture;
                // Both picture slots get the full-size picture here, because no separate small
                // variant is assigned.
                info.SmallPicture = PictureResources.CashIOControllerPicture;

                // F2 is looked up only when a profile is loaded; otherwise FastKey is not set.
                if (Profile != null)
                    info.FastKey = Profile.FastKeys[FastKeys.Fk_F2];

                return info;
            }
        }

		#endregion
	}

    #region CashIOView

    /// <summary>
    /// This form has nothing but an empty constructor, and the presenter above is bound to
    /// CashIOView, not to this type.
    /// </summary>
    public class CashIOView1 : ChildBaseForm<CashIOController, ICashIOPresenter>
    {
        #region Constructors

        public CashIOView1()
        {
        }

        #endregion
    }
    #endregion
}
