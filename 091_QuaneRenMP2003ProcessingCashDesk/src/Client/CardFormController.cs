/*
 * Lets the cashier create or edit a client's card. Show(card, client) keeps the card, the object
 * returned by its Clone, and the client, and then opens the view through the base class. Save asks
 * for confirmation and checks the code. It then writes the entered values onto the clone and
 * queues one request: locally when the AllowPrintCardCheck profile parameter is set, otherwise
 * through the central request gateway. Success and failure are both announced through EventCenter
 * with a hashtable holding the client and card, and FormResult tells the caller whether the form
 * ended in Ok or Cancel.
 */
using System;
using QuaneRen.MP2003.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.Services;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GuiComponents;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.UserInterface;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Controllers.Core;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// Контроллер для работы с картой.
	/// </summary>
	public class CardFormController : GuiController<ICardFormPresenter>
	{
		/// <summary>
		/// The card passed to Show. Save only reads its IsNew flag and compares it with the clone
		/// before writing.
		/// </summary>
		private MP2003.Entities.DCard currentCard;
		/// <summary>
		/// Receives the edited values and is the object sent in requests and events. CurrentCard
		/// returns this one, so callers see the edits here.
		/// </summary>
		private MP2003.Entities.DCard clonedCard;
		/// <summary>
		/// Owner of the card; its name fills the confirmation question.
		/// </summary>
		private MP2003.Entities.Client currentClient;

		public CardFormController(ISession session) : base(session)
		{
		}

		/// <summary>
		/// Карта.
		/// </summary>
		public MP2003.Entities.DCard CurrentCard
		{
			get
			{
				return clonedCard;
			}
		}

		/// <summary>
		/// Отображает форму с информацией карты.
		/// </summary>
		/// <param name="card"></param>
		public void Show(MP2003.Entities.DCard card, MP2003.Entities.Client client)
		{
			clonedCard = card.Clone();
			currentCard = card;
			currentClient = client;

			// The view opens only from this overload, after all three fields are set. The
			// parameterless Show throws instead.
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
		/// Возвращает список флажков.
		/// </summary>
		/// <returns></returns>
		public CheckProperty[] GetCheckProperties()
		{
			return CheckProperty.GetList();
		}


		
		/// <summary>
		/// Сохранение информации о карте.
		/// </summary>      
		public void Save(string cardCode, string cardName, string pinCode, bool isPayment, bool isLocked)
		{
			#region Проверки

			string mess = string.Empty;
			// The question text depends on whether the card is new; both versions include the
			// client's name.
			if (currentCard.IsNew)
			{
				mess = string.Format(CultureStrings.IsCardCreate, currentClient.ClientName);
			}
			else
			{
				mess = string.Format(CultureStrings.IsCardUpdate, currentClient.ClientName);
			}

			// Confirmation comes before the empty-code check, so a user who answers yes with an
			// empty code still gets the warning and nothing is saved.
			bool result = MessageService.ShowQuestion(mess, CultureStrings.QuestionCaption);
			if (!result)
				return;

			// Whitespace-only codes count as empty: "  " trims to "" and is rejected, and the form
			// stays open.
			if (cardCode == null || cardCode.Trim() == string.Empty)
			{
				MessageService.ShowWarning(CultureStrings.CardCodeNotSpecified,
					CultureStrings.WarningCaption);
				return;
			}
			#endregion
			// Values are stored exactly as passed, without trimming.
			clonedCard.CardCode = cardCode;
			clonedCard.CardName = cardName;
			clonedCard.PinCode = pinCode;
			clonedCard.IsPayment = isPayment;
			clonedCard.Locked = isLocked;

			// The same hashtable goes to the success or the error event; the error path adds
			// ErrorDescription to it.
			System.Collections.Hashtable info = new System.Collections.Hashtable();
			info.Add(CashDeskEventInfo.CurrentClient, currentClient);
			info.Add(CashDeskEventInfo.CurrentCard, clonedCard);

			try
			{
				//Запись
				if (clonedCard != currentCard)
				{
					//Если можем пробить чек на карту, то локальный запрос.
					if (this.Profile.Parameters[CashPvg.AllowPrintCardCheck])
						LocalSave(clonedCard);
					else
						BackSave(clonedCard);
					
					// Sent only after the gateway save returns, so a save that throws skips this
					// and reaches the catch.
					EventCenter.SendEvent(CashDeskEvents.CardSaved, info);

					// Cleared after the event, so handlers still see the card as new. A second
					// Save on the same open form would then build DCardSet instead of DCardAdd.
					clonedCard.IsNew = false;
				}

				// Set before hiding so the caller can read the outcome once the form is gone.
				FormResult = FormResult.Ok;

				base.Hide();
			}
			catch (Exception err)
			{
				// On failure neither FormResult nor the view changes. The error event is sent and
				// the exception is rethrown.
				info.Add(CashDeskEventInfo.ErrorDescription, err.Message);
				EventCenter.SendEvent(CashDeskEvents.CardSaveError, info);

				throw;
			}
		}

		/// <summary>
		/// Выходим из формы без сохранения.
		/// </summary>
		public void Cancel()
		{
			FormResult = FormResult.Cancel;

			base.Hide();
		}

		/// <summary>
		/// Не реализовано.
		/// </summary>
		public override void Hide()
		{
			throw new Exception("The method is not implemented.");
		}

		#region private

		/// <summary>
		/// Тип запроса.
		/// </summary>
		private enum RequestType
		{
			/// <summary>
			/// Request codes written into RequestType: DCardAdd for a new card, DCardSet for an
			/// existing one.
			/// </summary>
			DCardAdd = 11,
			DCardSet = 12
		}

		/// <summary>
		/// Тип элемента запроса.
		/// </summary>
		private enum RequestItemType
		{
			/// <summary>
			/// Keys that pair each request item with the card field it carries.
			/// </summary>
			DCardID = 1,
			ClientID = 2,
			DCardName = 3,
			DCardCode = 4,
			IsPayment = 5,
			PinCode = 6,
			Locked = 7
		}

		/// <summary>
		/// Целевая система.
		/// </summary>
		private enum TargetSystemType
		{
			/// <summary>
			/// Only value used; set as TargetSystem on local requests.
			/// </summary>
			Check = 4
		}

		/// <summary>
		/// Запись в центральную базу
		/// </summary>
		/// <param name="card"></param>
		private void BackSave(MP2003.Entities.DCard card)
		{
			// CreateNew stamps the request with the profile's SareaId and CashDeskId.
			IBackRequestGateway gateway = Session.GetGateway<IBackRequestGateway>();
			BackRequest request = gateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);
			
			// A new card is identified by its owner's ClientID, an existing one by its CardID. The
			// remaining items are the same in both cases.
			if (card.IsNew)
			{
				request.RequestType = (int)RequestType.DCardAdd;
				request.AddRequestItem(new RequestItem((int)RequestItemType.ClientID, card.ClientID));
			}
			else
			{
				request.RequestType = (int)RequestType.DCardSet;
				request.AddRequestItem(new RequestItem((int)RequestItemType.DCardID, card.CardID));
			}

			request.AddRequestItem(new RequestItem((int)RequestItemType.DCardCode, card.CardCode));
			request.AddRequestItem(new RequestItem((int)RequestItemType.DCardName, card.CardName));
			request.AddRequestItem(new RequestItem((int)RequestItemType.PinCode, card.PinCode));
			// Booleans go through BoolToDbData rather than being stored as bool.
			request.AddRequestItem(new RequestItem((int)RequestItemType.Locked, DataMapperHelper.BoolToDbData(card.Locked)));
			request.AddRequestItem(new RequestItem((int)RequestItemType.IsPayment, DataMapperHelper.BoolToDbData(card.IsPayment)));

			gateway.Save(request);
		}

		/// <summary>
		/// Запись в локальную базу.
		/// </summary>
		/// <param name="card"></param>
		private void LocalSave(MP2003.Entities.DCard card)
		{
			ILocalRequestGateway gateway = Session.GetGateway<ILocalRequestGateway>();
			LocalRequest request = gateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);

			// Unlike BackSave, the local request carries a TargetSystem; its items otherwise match
			// BackSave's.
			request.TargetSystem = (int)TargetSystemType.Check;

			if (card.IsNew)
			{
				request.RequestType = (int)RequestType.DCardAdd;
				request.AddRequestItem(new RequestItem((int)RequestItemType.ClientID, card.ClientID));
			}
			else
			{
				request.RequestType = (int)RequestType.DCardSet;
				request.AddRequestItem(new RequestItem((int)RequestItemType.DCardID, card.CardID));
			}

			request.AddRequestItem(new RequestItem((int)RequestItemType.DCardCode, card.CardCode));
			request.AddRequestItem(new RequestItem((int)RequestItemType.DCardName, card.CardName));
			request.AddRequestItem(new RequestItem((int)RequestItemType.PinCode, card.PinCode));
			request.AddRequestItem(new RequestItem((int)RequestItemType.Locked, DataMapperHelper.BoolToDbData(card.Locked)));
			request.AddRequestItem(new RequestItem((int)RequestItemType.IsPayment, DataMapperHelper.BoolToDbData(card.IsPayment)));

			gateway.Save(request);
		}

		#endregion
	}
}
