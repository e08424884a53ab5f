/*
 * Lets the cashier create or edit a client. Show(client) keeps the given client and the object
 * returned by its Clone, then opens the view. Save asks for confirmation and validates the name
 * and the group; for an existing client it also checks permission to change the group. It then
 * copies the values onto the clone and writes one request, locally when AllowPrintClientCheck is
 * set and through the central gateway otherwise. The client group list is loaded on first use and
 * cached, and FindClientGroup searches it. Events report success or failure, and FormResult
 * records Ok or Cancel for the caller.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.Services;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GuiComponents;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.UserInterface;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Controllers.Core;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// Контроллер для работы с клиентом.
	/// </summary>
	public class ClientFormController : GuiController<IClientFormPresenter>
	{
		/// <summary>
		/// Client passed to Show; Save clears its IsNew flag after a successful write.
		/// </summary>
		private MP2003.Entities.Client currentClient;
		/// <summary>
		/// Receives all edits and is the object used by requests, events and CurrentClient.
		/// </summary>
		private MP2003.Entities.Client clonedClient;
		/// <summary>
		/// Null until ClientGroups is first read, then kept for the controller's lifetime, so
		/// groups added later are not seen.
		/// </summary>
		private MP2003.Entities.ClientGroup[] clientGroups;

		public ClientFormController(ISession session) : base(session)
		{
		}

		/// <summary>
		/// Клиент.
		/// </summary>
		public MP2003.Entities.Client CurrentClient
		{
			get
			{
				return clonedClient;
			}
		}

		/// <summary>
		/// Группы клиентов.
		/// </summary>
		public MP2003.Entities.ClientGroup[] ClientGroups
		{
			get
			{
				// The list loads once. An empty array from the gateway is cached as well, while a
				// null result would trigger another load on the next read.
				if (clientGroups == null)
				{
					clientGroups = LoadAllClientGroups();
				}

				return clientGroups;
			}
		}

		/// <summary>
		/// Возвращает список флажков.
		/// </summary>
		/// <returns></returns>
		public CheckProperty[] GetCheckProperties()
		{
			return CheckProperty.GetList();
		}

		/// <summary>
		/// Отображает форму с информацией о клиенте.
		/// </summary>
		/// <param name="client"></param>
		public void Show(MP2003.Entities.Client client)
		{
			clonedClient = client.Clone();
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
		/// Сохранение информации о клиента.
		/// </summary>      
		public void Save(string clientName, int? clientGroupID, bool isLocked, DateTime birthday, string email, string phone)
		{
			#region Проверки

			string mess = string.Empty;
			// For a new client the question has no name. For an existing one it shows the name
			// just typed, not the stored one.
			if (CurrentClient.IsNew)
			{
				mess = CultureStrings.IsClientCreate;
			}
			else
			{
				mess = string.Format(CultureStrings.IsClientUpdate, clientName);
			}

			// Confirmation is asked before any check, so a confirmed save can still stop on a
			// warning.
			bool result = MessageService.ShowQuestion(mess, CultureStrings.QuestionCaption);
			if (!result)
				return;

			if (clientName == null || clientName.Trim() == string.Empty)
			{
				MessageService.ShowWarning(CultureStrings.ClientNameNotSpecified,
					CultureStrings.WarningCaption);
				return;
			}

			// The group is checked before the permission test, so that test can rely on
			// clientGroupID.Value.
			if (!clientGroupID.HasValue)
			{
				MessageService.ShowWarning(CultureStrings.ClientGroupNotSpecified,
					CultureStrings.WarningCaption);
				return;
			}

			//Проверка, разрешено ли редактировать группу клиента.
			if (!CurrentClient.IsNew)
			{
				// Changing an existing client's group needs ClientChangeClientGroupAllowed;
				// without it Save returns with no message and no change. Keeping the same group
				// needs no permission, so group 3 submitted as 3 continues.
				if (clonedClient.ClientGroupID != clientGroupID.Value && !Session.PermissionChecker.Check(QuaneRen.MP2003.CommonUnits.Permissions.CashDeskPermissions.GetPermission(CashierPermissions.ClientChangeClientGroupAllowed)))
				{
					return;
				}
			}
			#endregion
			// Null if the ID is not in ClientGroups; nothing checks for that here.
			clonedClient.ClientGroup = FindClientGroup(clientGroupID.Value);
			clonedClient.ClientName = clientName;
			clonedClient.Email = email;
			clonedClient.Phone = phone;
			clonedClient.Locked = isLocked;

			// FromOADate(0) is the OLE Automation zero date, 30 December 1899. A birthday equal to
			// it is stored as no birthday.
			if (birthday == DateTime.FromOADate(0))
			{
				clonedClient.ClientBirthday = null;
			}
			else
			{
				clonedClient.ClientBirthday = birthday;
			}

			// Shared by the success and error events; the error path adds ErrorDescription.
			System.Collections.Hashtable info = new System.Collections.Hashtable();
			info.Add(CashDeskEventInfo.CurrentClient, clonedClient);

			try
			{
				//Запись
				if (clonedClient != currentClient)
				{
					//Если можем пробить чек на клиента, то локальный запрос.
					if (this.Profile.Parameters[CashPvg.AllowPrintClientCheck])
						LocalSave(clonedClient);
					else
						BackSave(clonedClient);
					
					// Reached only if the gateway save did not throw.
					EventCenter.SendEvent(CashDeskEvents.ClientSaved, info);

					currentClient.IsNew = false;
				}

				// Set only on success. After an exception the form stays open with its previous
				// result.
				FormResult = FormResult.Ok;

				base.Hide();
			}
			catch (Exception err)
			{
				info.Add(CashDeskEventInfo.ErrorDescription, err.Message);
				EventCenter.SendEvent(CashDeskEvents.ClientSaveError, info);

				throw;
			}
		}

		/// <summary>
		/// Не реализовано.
		/// </summary>
		public override void Hide()
		{
			throw new Exception("The method is not implemented.");
		}


		/// <summary>
		/// Выходим из формы без сохранения.
		/// </summary>
		public void Cancel()
		{
			FormResult = FormResult.Cancel;

			base.Hide();
		}


		#region private

		/// <summary>
		/// Тип запроса.
		/// </summary>
		private enum RequestType
		{
			/// <summary>
			/// Request codes: ClientAdd for new clients, ClientSet for existing ones.
			/// </summary>
			ClientAdd = 6,
			ClientSet = 7
		}

		/// <summary>
		/// Тип элемента запроса.
		/// </summary>
		private enum RequestItemType
		{
			/// <summary>
			/// Keys that pair each request item with the client field it carries.
			/// </summary>
			ClientID = 1,
			GroupClientName = 2,
			ClientName = 3,
			Birthday = 4,
			Locked = 5,
			Email = 6,
			Phone = 7
		}

		/// <summary>
		/// Целевая система.
		/// </summary>
		private enum TargetSystemType
		{
			/// <summary>
			/// Set as TargetSystem on local requests only.
			/// </summary>
			Check = 4
		}

		/// <summary>
		/// Получение списка групп клиентов.
		/// </summary>
		/// <returns></returns>
		private MP2003.Entities.ClientGroup[] LoadAllClientGroups()
		{
            // Called only from ClientGroups, which caches the result.
            return Session.GetGateway<IClientGroupGateway>().LoadAll();
		}

		/// <summary>
		/// Получение группы клиентов.
		/// </summary>
		/// <param name="clientGroupID"></param>
		/// <returns></returns>
		private MP2003.Entities.ClientGroup FindClientGroup(int clientGroupID)
		{
			// Linear scan of the cached groups. The first match wins, and an unknown ID gives
			// null.
			foreach (QuaneRen.MP2003.Entities.ClientGroup clientGroup in ClientGroups)
			{
				if (clientGroup.ClientGroupID == clientGroupID)
				{
					return clientGroup;
				}
			}

			return null;
		}

		/// <summary>
		/// Запись через центральную базу.
		/// </summary>
		/// <param name="client"></param>
		private void BackSave(MP2003.Entities.Client client)
		{
			IBackRequestGateway gateway = Session.GetGateway<IBackRequestGateway>();
			BackRequest request = gateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);

			// New clients carry no ClientID item; existing ones add it first.
			if (client.IsNew)
				request.RequestType = (int)RequestType.ClientAdd;
			else
			{
				request.RequestType = (int)RequestType.ClientSet;
				request.AddRequestItem(new RequestItem((int)RequestItemType.ClientID, client.ClientID));
			}

			// This item holds ClientGroupID under the GroupClientName key.
			request.AddRequestItem(new RequestItem((int)RequestItemType.GroupClientName, client.ClientGroupID));
			request.AddRequestItem(new RequestItem((int)RequestItemType.ClientName, client.ClientName));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Email, client.Email));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Phone, client.Phone));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Locked, DataMapperHelper.BoolToDbData(client.Locked)));

			// The birthday item is sent only when a birthday is set, formatted by ToLogDate. A
			// cleared birthday therefore sends no item at all.
			if (client.ClientBirthday != null)
				request.AddRequestItem(new RequestItem((int)RequestItemType.Birthday, QuaneRen.Globals.DateTimeHelper.ToLogDate(client.ClientBirthday.Value)));

			gateway.Save(request);
		}

		/// <summary>
		/// Запись в локальную базу.
		/// </summary>
		/// <param name="client"></param>
		private void LocalSave(MP2003.Entities.Client client)
		{
			ILocalRequestGateway gateway = Session.GetGateway<ILocalRequestGateway>();
			LocalRequest request = gateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);

			// Differs from BackSave only in this TargetSystem value and the gateway used.
			request.TargetSystem = (int)TargetSystemType.Check;

			if (client.IsNew)
				request.RequestType = (int)RequestType.ClientAdd;
			else
			{
				request.RequestType = (int)RequestType.ClientSet;
				request.AddRequestItem(new RequestItem((int)RequestItemType.ClientID, client.ClientID));
			}

			request.AddRequestItem(new RequestItem((int)RequestItemType.GroupClientName, client.ClientGroupID));
			request.AddRequestItem(new RequestItem((int)RequestItemType.ClientName, client.ClientName));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Email, client.Email));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Phone, client.Phone));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Locked, DataMapperHelper.BoolToDbData(client.Locked)));

			if (client.ClientBirthday != null)
				request.AddRequestItem(new RequestItem((int)RequestItemType.Birthday, QuaneRen.Globals.DateTimeHelper.ToLogDate(client.ClientBirthday.Value)));

			gateway.Save(request);
		}
		
		#endregion private
	}
}
