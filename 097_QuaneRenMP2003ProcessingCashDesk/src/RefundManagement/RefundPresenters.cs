using System;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
	/// <summary>
	/// Презентер входа в возврат (кнопка главного меню): своей формы не имеет,
	/// RefundReceiptController сам открывает поиск чека или незавершенный возврат.
	/// </summary>
	public class RefundReceiptPresenter : Presenter<RefundReceiptController, IRefundReceiptPresenter>, IRefundReceiptPresenter
	{
		public RefundReceiptPresenter(MainFormView mainForm, RefundReceiptController controller)
			: base(mainForm, controller)
		{
		}

		public void Show()
		{
		}

		public void Hide()
		{
		}

		public void ShowModal()
		{
		}

		public void ShowCursor()
		{
		}

		public void HideCursor()
		{
		}

		public event EventHandler ViewShowed;

		public ControllerInfo ControllerInfo
		{
			get
			{
				ControllerInfo ci = RefundPresenters.Info(CultureStrings.FindRefundReceiptControllerName, CultureStrings.FindRefundReceiptControllerDesc);
				if (Profile != null)
				{
					ci.FastKey = Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.PCashDeskFindRefundReceiptController];
				}
				return ci;
			}
		}
	}

	public class FindRefundReceiptPresenter : PCashDeskPresenter<FindRefundReceiptController, IFindRefundReceiptPresenter, FindRefundReceiptView>, IFindRefundReceiptPresenter
	{
		public FindRefundReceiptPresenter(MainFormView mainForm, FindRefundReceiptController controller)
			: base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get { return RefundPresenters.Info(CultureStrings.FindRefundReceiptControllerName, CultureStrings.FindRefundReceiptControllerDesc); }
		}
	}

	public class ChooseRefundPresenter : PCashDeskPresenter<ChooseRefundController, IChooseRefundPresenter, ChooseRefundView>, IChooseRefundPresenter
	{
		public ChooseRefundPresenter(MainFormView mainForm, ChooseRefundController controller)
			: base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get { return RefundPresenters.Info(CultureStrings.ChooseRefundControllerName, CultureStrings.ChooseRefundControllerDesc); }
		}
	}

	public class RefundBodyPresenter : PCashDeskPresenter<RefundBodyController, IRefundBodyPresenter, RefundBodyView>, IRefundBodyPresenter
	{
		public RefundBodyPresenter(MainFormView mainForm, RefundBodyController controller)
			: base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get { return RefundPresenters.Info(CultureStrings.RefundBodyControllerName, CultureStrings.RefundBodyControllerDesc); }
		}
	}

	public class RefundPaymentPresenter : PCashDeskPresenter<RefundPaymentController, IRefundPaymentPresenter, RefundPaymentView>, IRefundPaymentPresenter
	{
		public RefundPaymentPresenter(MainFormView mainForm, RefundPaymentController controller)
			: base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get { return RefundPresenters.Info(CultureStrings.RefundPaymentControllerName, CultureStrings.RefundPaymentControllerDesc); }
		}
	}

	public class RefundReasonPresenter : PCashDeskPresenter<RefundReasonController, IRefundReasonPresenter, RefundReasonView>, IRefundReasonPresenter
	{
		public RefundReasonPresenter(MainFormView mainForm, RefundReasonController controller)
			: base(mainForm, controller)
		{
		}

		public ControllerInfo ControllerInfo
		{
			get
			{
				ControllerInfo ci = RefundPresenters.Info(CultureStrings.RefundReasonControllerName, CultureStrings.RefundReasonControllerDesc);
				ci.Picture = PictureResources.RefundReasonControllerPicture;
				return ci;
			}
		}
	}

	internal static class RefundPresenters
	{
		internal static ControllerInfo Info(string name, string description)
		{
			ControllerInfo ci = new ControllerInfo();
			ci.Name = name;
			ci.Description = description;
			ci.Picture = PictureResources.ReceiptCopyControllerPicture;
			ci.SmallPicture = PictureResources.ReceiptCopyControllerPicture;
			return ci;
		}
	}

	public class ChooseRefundView1 : ChildBaseForm<ChooseRefundController, IChooseRefundPresenter>
	{
	}

	public class RefundPaymentView1 : ChildBaseForm<RefundPaymentController, IRefundPaymentPresenter>
	{
	}

	public class RefundReasonView1 : ChildBaseForm<RefundReasonController, IRefundReasonPresenter>
	{
	}
}

namespace QuaneRen.MP2003.PCashDesk.CashDeskGUI.RefundManagement
{
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
	using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;

	public class FindRefundReceiptView1 : ChildBaseForm<FindRefundReceiptController, IFindRefundReceiptPresenter>
	{
	}
}
