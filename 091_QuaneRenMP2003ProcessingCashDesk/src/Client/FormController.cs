/*
 * Shows one questionnaire for one client modally, supplies its questions and existing answers, and
 * saves the filled answers. Show stores the client and form and opens the view with ShowModal. The
 * presenter then calls LoadFormItems, which also loads the client's stored answers that
 * GetClientPropertyValue searches. Save writes a result either to the local gateway, tagged with a
 * target system, or to the central one, depending on AllowPrintClientFormCheck, and then closes
 * with Ok. Closing by Save or Cancel goes through Close, which sends an event and sets FormResult.
 */
using System;
using System.Collections;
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
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.CashDesk.Controllers.Core;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// Контроллер для работы с анкетой.
	/// </summary>
	public class FormController : GuiController<IFormPresenter>
	{
		/// <summary>
		/// Set by Show. FormName, ClientName and the loads all read these two fields, so Show must
		/// run first.
		/// </summary>
		private MP2003.Entities.Client currentClient;
		private MP2003.Entities.ClientForm selectedForm;
		/// <summary>
		/// Null until LoadFormItems runs, and replaced on each call.
		/// </summary>
		private MP2003.Entities.ClientFormProperty[] properties;
		
		public FormController(ISession session) : base(session)
		{
		}

		/// <summary>
		/// Наименование выбранной анкеты.
		/// </summary>
		public string FormName
		{
			get
			{
				return selectedForm.ClientFormName;
			}
		}

		/// <summary>
		/// Имя клиента.
		/// </summary>
		public string ClientName
		{
			get
			{
				return currentClient.ClientName;
			}
		}
		

		/// <summary>
		/// Отображает форму с выбранной анкетой.
		/// </summary>
		/// <param name="client"></param>
		/// <param name="form"></param>
		public void Show(MP2003.Entities.Client client, MP2003.Entities.ClientForm form)
		{
			if (client == null)
			{
				throw new ArgumentNullException("Client");
			}

			if (form == null)
			{
				throw new ArgumentNullException("ClientForm");
			}

			currentClient = client;
			selectedForm = form;

			// Modal: FormListController reads FormResult right after this call returns.
			base.ShowModal();
		}
		
		/// <summary>
		/// Не реализовано.
		/// </summary>
		public override void Show()
		{
			throw new Exception("The method is not implemented.");
		}

		/// <summary>
		/// Не реализовано.
		/// </summary>
		public override void Hide()
		{
			throw new Exception("The method is not implemented.");
		}

		/// <summary>
		/// Отказ от заполнения анкеты.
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
			// Sent with no info before FormResult is set; it also fires when Save closes the form.
			EventCenter.SendEvent(CashDeskEvents.WhenClientFormItemGridClosed);
			
			FormResult = result;
			base.Hide();
		}

		/// <summary>
		/// Загрузка вопросов анкеты.
		/// </summary>
		/// <returns></returns>
		public ClientFormItems[] LoadFormItems()
		{
			// Answers load first so GetClientPropertyValue can find them while the items are
			// shown.
			LoadFormProperties();
			return Session.GetGateway<IClientFormItemsGateway>().Load(selectedForm.ClientFormID);
		}

		/// <summary>
		/// Получение значения анкеты
		/// </summary>
		/// <param name="clientFormID"></param>
		/// <param name="clientFormItemID"></param>
		/// <returns></returns>
		public string GetClientPropertyValue(int clientFormID, int clientFormItemID)
		{
			// Before LoadFormItems has run, every lookup yields an empty string.
			if (properties == null)
			{
				return string.Empty;
			}

			foreach (ClientFormProperty prop in properties)
			{
				// A match needs the current client, form and item. For example, form 5 with item 2
				// returns the answer stored for that pair, and an empty string if there is none.
				if (prop.ClientID == currentClient.ClientID && prop.ClientFormID == clientFormID && prop.ClientFormItemID == clientFormItemID)
				{
					return prop.ClientPropertyValue;
				}
			}

			return string.Empty;
		}


		#region private methods

		/// <summary>
		/// Целевая система.
		/// </summary>
		private enum TargetSystemType
		{
			Check = 4
		}

		/// <summary>
		/// Сохранение анкеты.
		/// </summary>
		/// <param name="resultItems"></param>
		public void Save(ClientFormResultItems[] resultItems)
		{
			Hashtable info = new Hashtable();
			info.Add(CashDeskEventInfo.CurrentClient, currentClient);
			info.Add(CashDeskEventInfo.CurrentClientForm, selectedForm);

			try
			{
				// Chooses between the local record and the central one.
				if (this.Profile.Parameters[CashPvg.AllowPrintClientFormCheck])
				{
					ILocalClientFormResultGateway gateway = Session.GetGateway<ILocalClientFormResultGateway>();
					LocalClientFormResult result = gateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);

					result.ClientFormID = selectedForm.ClientFormID;
					result.ClientID = currentClient.ClientID;
					// Only the local result is tagged with a target system.
					result.TargetSystem = (int)TargetSystemType.Check;
					// Fill time comes from the local clock at the moment of saving.
					result.FillTime = DateTime.Now;

					result.AddRangeResultItem(resultItems);

					gateway.Save(result);
				}
				else
				{
					IClientFormResultGateway gateway = Session.GetGateway<IClientFormResultGateway>();
					ClientFormResult result = gateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);

					result.ClientFormID = selectedForm.ClientFormID;
					result.ClientID = currentClient.ClientID;
					result.FillTime = DateTime.Now;

					result.AddRangeResultItem(resultItems);

					gateway.Save(result);
				}

				// The Saved event precedes Close, so listeners get it before the Closed event.
				EventCenter.SendEvent(CashDeskEvents.WhenClientFormItemGridSaved, info);
				Close(FormResult.Ok);
			}
			catch (Exception err)
			{
				// On failure the form stays open. The error event carries the message and the
				// exception is rethrown.
				info.Add(CashDeskEventInfo.ErrorDescription, err.Message);
				EventCenter.SendEvent(CashDeskEvents.WhenClientFormItemGridSaveError, info);

				throw;
			}
		}

		/// <summary>
		/// Получение анкет клиента.
		/// </summary>
		private void LoadFormProperties()
		{
			// Loads only this client's answers for the selected form.
			properties = Session.GetGateway<IClientFormPropertyGateway>().Load(currentClient.ClientID, selectedForm.ClientFormID);
		}

		#endregion						
	}
}
