/*
 * Supplies the cashier menu presenter. Its only addition to the generic PCashDeskPresenter base is
 * a ControllerInfo that describes the menu entry: a localized name and description, large and
 * small pictures, and a fast key taken from the current profile when one is present.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Local;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Normal;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Export;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.InteractiveForms;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Clients;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ExtendedMenu
{
	public class CashierMenuPresenter :
		PCashDeskPresenter<CashierMenuController, ICashierMenuPresenter, CashierMenuView>, ICashierMenuPresenter
	{
		public CashierMenuPresenter(MainFormView mainForm, CashierMenuController controller) :
			base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get
			{
				// A new ControllerInfo is built on each read, so the result reflects the profile
				// as it is at that moment.
				ControllerInfo info = new ControllerInfo();
				info.Description = CultureStrings.CashierMenuControllerDesc;
				info.Name = CultureStrings.CashierMenuControllerName;
				info.Picture = PictureResources.CashierControllerPicture;
				info.SmallPicture = PictureResources.CashierControllerPictureSmall;
				// Without a profile, FastKey keeps whatever ControllerInfo's constructor gives it;
				// with one, the key is looked up under the ExtendedMenu_CashierMenu entry.
				if (Profile != null)
				{
					info.FastKey = Profile.FastKeys[FastKeys.ExtendedMenu_CashierMenu];
				}
				return info;
			}
		}
	}
}
