/*
 * Supplies the main form with the closed-loop screen's display info. It combines fixed culture
 * texts and account pictures with a fast key read from the current profile.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
	public class ClosedLoopPresenter : PCashDeskPresenter<
	ClosedLoopController,IClosedLoopPresenter,ClosedLoopView>, 
	IClosedLoopPresenter
	{
		public ClosedLoopPresenter(MainFormView mainForm, ClosedLoopController controller)
			: base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get
			{
				ControllerInfo ci = new ControllerInfo();
				ci.Description = CultureStrings.ClosedLoopControllerDesc;
				ci.Name = CultureStrings.ClosedLoopControllerName;
				ci.Picture = PictureResources.AccountsControllerPicture;
				ci.SmallPicture = PictureResources.AccountsControllerSmallPicture;

				// Without a profile the fast key keeps its default value. With one, the key is
				// looked up in the profile's table under the closed-loop entry.
				if (Profile != null)
				{
					ci.FastKey = Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.ClosedLoopController];
				}

				return ci;
			}
		}

	}
}
