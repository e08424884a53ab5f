/*
 * Describes money-movement screens to the main form. The presenter builds its ControllerInfo from
 * the controller's movement type, picking the name, description and pictures to match. The two
 * empty form classes only bind a controller and a presenter interface onto the shared child form
 * base.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
	public class MovementAccountView1 :
		ChildBaseForm<MovementAccountController,IMovementAccountPresenter>
	{

	}
	public class MovementAccountPresenter :
		PCashDeskPresenter<MovementAccountController,IMovementAccountPresenter,MovementAccountView>,
		IMovementAccountPresenter
	{
		public MovementAccountPresenter(MainFormView mainForm,
		MovementAccountController controller) :
		   base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get
			{
				// A new object is made on every read, so a caller that changes it does not affect
				// later reads.
				ControllerInfo ci = new ControllerInfo();
				// Charge, Withdraw and Shifting each get their own texts and one picture used for
				// both sizes. Any other type falls through and returns a ControllerInfo with none
				// of these set.
				switch (Controller.AccountMovementType)
				{
					case MovementType.Charge:
						ci.Description = CultureStrings.ChargeAccountControllerDesc;
						ci.Name = CultureStrings.ChargeAccountControllerName;
						ci.Picture = PictureResources.ChargeAccountPicture;
						ci.SmallPicture = PictureResources.ChargeAccountPicture;
						break;
					case MovementType.Withdraw:
						ci.Description = CultureStrings.WithdrawAccountControllerDesc;
						ci.Name = CultureStrings.WithdrawAccountControllerName;
						ci.Picture = PictureResources.WithdrawAccountPicture;
						ci.SmallPicture = PictureResources.WithdrawAccountPicture;
						break;
					case MovementType.Shifting:
						ci.Description = CultureStrings.ShiftingAccountControllerDesc;
						ci.Name = CultureStrings.ShiftingAccountControllerName;
						ci.Picture = PictureResources.ShiftingMoneyPicture;
						ci.SmallPicture = PictureResources.ShiftingMoneyPicture;
						break;
				}
				return ci;
			}
		}
	}

	public class OpenAccountView1
		: ChildBaseForm<OpenAccountController, IOpenAccountPresenter>
	{		
	}
}
