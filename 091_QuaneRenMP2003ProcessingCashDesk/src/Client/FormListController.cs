/*
 * Lists the questionnaires valid today for the profile's SareaId, marks those the client has
 * already filled, and opens a chosen one for editing. Show keeps the client and LoadClientForms
 * builds the list. ShowClientForm hands the choice to a FormController that is created on first
 * use and reused afterwards. Once that questionnaire is saved, the list closes with Ok. Close
 * sends an event and sets FormResult.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.Services;
using QuaneRen.MP2003.CommonUnits.GuiComponents;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.UserInterface;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using Globals = QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CashDesk.Controllers.Core;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// Контроллер для работы с анкетами.
	/// </summary>
	public class FormListController : GuiController<IFormListPresenter>
	{
		private MP2003.Entities.Client currentClient;
		/// <summary>
		/// Created lazily by the FormController property and reused for each questionnaire that is
		/// opened.
		/// </summary>
		private FormController formController;

		public FormListController(ISession session) : base(session)
		{
		}


		/// <summary>
		/// Отображает форму со списком анкет клиента.
		/// </summary>
		/// <param name="client"></param>
		public void Show(MP2003.Entities.Client client)
		{
			if (client == null)
			{
				throw new ArgumentNullException("Client");
			}

			currentClient = client;

			base.Show();
		}

		/// <summary>
		/// Не реализовано.
		/// </summary>
		public override void Show()
		{
			throw new Exception("The method is not implemented.");
		}
		/// <summary>
		/// Не реализовано
		/// </summary>
		public override void Hide()
		{
			throw new Exception("The method is not implemented.");
		}

		/// <summary>
		/// Цвет заполненной анкеты.
		/// </summary>
		public Color FilledFormColor
		{
			get
			{
				return Profile.Colors[MP2003.Globals.CashDesk.UserColors.FilledFormColor];
			}
		}

		/// <summary>
		/// Получение анкет.
		/// </summary>      
		public ClientForm[] LoadClientForms()
		{
			// Forms are requested for Profile.SareaId and today's date.
			ClientForm[] clientForms = Session.GetGateway<IClientFormGateway>().Load(Profile.SareaId, DateTime.Today);

			foreach (ClientForm clientForm in clientForms)
			{
                // One property query per form. A form counts as filled when the client has at
                // least one stored answer for it, so 0 answers means not filled.
                ClientFormProperty[] properties = Session
                    .GetGateway<IClientFormPropertyGateway>()
                    .Load(currentClient.ClientID, clientForm.ClientFormID);
                clientForm.IsFilled = properties.Length > 0;
			}

			return clientForms;
		}

		/// <summary>
		/// Закрытие формы.
		/// </summary>
		public void Cancel()
		{
			Close(FormResult.Cancel);
		}

		/// <summary>
		/// Закрытие формы.
		/// </summary>
		/// <param name="result"></param>
		public void Close(FormResult result)
		{
			// Sent with an empty hashtable rather than with no info.
			EventCenter.SendEvent(CashDeskEvents.WhenClientFormGridClosed, new Hashtable());
			
			FormResult = result;
			base.Hide();
		}

		/// <summary>
		/// Отобразить форму для редактирования анкеты.
		/// </summary>
		/// <param name="clientForm"></param>
		public void ShowClientForm(ClientForm clientForm)
		{
			// With no selection, nothing happens and the list stays open.
			if (clientForm == null)
			{
				return;
			}

			Hashtable info = new Hashtable();
			info.Add(CashDeskEventInfo.CurrentClient, currentClient);
			info.Add(CashDeskEventInfo.CurrentClientForm, clientForm);

			EventCenter.SendEvent(CashDeskEvents.WhenClientFormGridSelected, info);

			// Waits on the modal questionnaire; its FormResult decides whether this list closes.
			FormController.Show(currentClient, clientForm);

			// Cancel in the questionnaire leaves the list open for another choice.
			if (FormController.FormResult == FormResult.Ok)
			{
				Close(FormResult.Ok);
			}
		}	

		#region private

		private FormController FormController
		{
			get
			{
				// The reused instance keeps its last client and form until its next Show
				// overwrites them.
				if (formController == null)
				{
					formController = new FormController(Session);
				}

				return formController;
			}
		}
		
		#endregion		
	}
}
