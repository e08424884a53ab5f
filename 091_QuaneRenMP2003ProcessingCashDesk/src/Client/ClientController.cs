/*
 * Drives the cash-desk screen that looks up a client and one of that client's cards, keeps track
 * of the selected pair, and opens child screens to create, edit, search or fill forms for them.
 * Each user action follows the same pattern. It sends an event to the central event center and
 * checks the matching cashier permission in the session. If permission is denied, it adds the
 * denial message to the same parameters, sends an error event and stops. The private CurrentClient
 * and CurrentCard setters are the only code that assigns the selection fields: they publish the
 * value into application shared data, send a selection event and raise this controller's
 * FindClient or FindCard event. Child controllers are created lazily, and their hide events either
 * feed a picked client or card back into the selection or pass a form result on through
 * ChildFormClosed.
 */
using CashDeskSys = QuaneRen.MP2003.CashDesk.CashDeskSys;
using System;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
    /// <summary>
    /// Built on the generic GuiController base, which receives the session. Session, Profile and
    /// MessageService are used below but not declared in this class.
    /// </summary>
    public class ClientController : GuiController<IClientPresenter>
    {
        /// <summary>
        /// Selected client, or null. Assign it through CurrentClient so that shared data, events
        /// and the first card stay in step.
        /// </summary>
        private MP2003.Entities.Client currentClient;
        /// <summary>
        /// Selected card, or null. Assign it through CurrentCard so that shared data and events
        /// follow each change.
        /// </summary>
        private DCard currentCard;
        /// <summary>
        /// Child screen controllers start as null. The matching properties below create each one on
        /// first use and hook its hide event at that moment.
        /// </summary>
        private ClientFormController clientFormController;
        private CardFormController cardFormController;
        private FindCardController findCardController;
        private FindClientController findClientController;
        private FormListController formListController;

        /// <summary>
        /// Backing delegates for the public events. The explicit add and remove accessors below
        /// expose them.
        /// </summary>
        private event EventHandler<FindDCardEventArgs> findCardEvent;
        private event EventHandler<FindClientEventArgs> findClientEvent;
        private event EventHandler<FormResultEventArgs> childFormResultEvent;

        public ClientController(ISession session) : base(session)
        { }

        /// <summary>
        /// Copying the delegate to a local before the null check means a handler removed between
        /// the check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnFindCard(FindDCardEventArgs args)
        {
            var handler = findCardEvent;
            if (handler != null) handler(this, args);
        }

        protected virtual void OnFindClient(FindClientEventArgs args)
        {
            var handler = findClientEvent;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Raised from OnControllerHide when the client form, the card form or the form list child
        /// hides.
        /// </summary>
        protected virtual void OnChildFormClosed(FormResultEventArgs args)
        {
            var handler = childFormResultEvent;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Raised on every assignment to CurrentCard, including null and including the implicit
        /// first-card load when the client changes.
        /// </summary>
        public event EventHandler<FindDCardEventArgs> FindCard
        {
            add { findCardEvent += value; }
            remove { findCardEvent -= value; }
        }
        /// <summary>
        /// Carries the FormResult of a hidden client form, card form or form list controller.
        /// </summary>
        public event EventHandler<FormResultEventArgs> ChildFormClosed
        {
            add { childFormResultEvent += value; }
            remove { childFormResultEvent -= value; }
        }

        /// <summary>
        /// Raised on every assignment to CurrentClient, after the client's card has already been
        /// chosen.
        /// </summary>
        public event EventHandler<FindClientEventArgs> FindClient
        {
            add { findClientEvent += value; }
            remove { findClientEvent -= value; }
        }


        /// <summary>
        /// Клиент
        /// </summary>
        public string ClientName
        {
            // The display properties return an empty string rather than null when nothing is
            // selected.
            get { return currentClient != null ? currentClient.ClientName : string.Empty; }
        }
        /// <summary>
        /// Адрес эл. почты
        /// </summary>
        public string ClientEmail
        {
            get { return currentClient != null ? currentClient.Email : string.Empty; }
        }
        /// <summary>
        /// Телефон
        /// </summary>
        public string ClientPhone
        {
            get { return currentClient != null ? currentClient.Phone : string.Empty; }
        }
        /// <summary>
        /// Группа клиентов
        /// </summary>
        public string ClientGroupName
        {
            get { return currentClient != null ? currentClient.ClientGroupName : string.Empty; }
        }
        /// <summary>
        /// Дата рождения
        /// </summary>
        public string ClientBirthday
        {
            // Formats the birthday with the current culture's short date pattern "d". The guard
            // below checks both the client and the nullable birthday, so .Value cannot throw here.
            get { return IsClientNotNullAndChiefBirthday ? currentClient.ClientBirthday.Value.ToString("d") : string.Empty; }
        }
        /// <summary>
        /// Заблокирован
        /// </summary>
        public string ClientLocked
        {
            get
            {
                if (currentClient == null) return string.Empty;
                // Yes and No come from the localized CultureStrings. With no client selected the
                // cell stays empty rather than showing No.
                return currentClient.Locked ? CultureStrings.Yes : CultureStrings.No;
            }
        }
        /// <summary>
        /// Номер карты
        /// </summary>
        public string CardCode
        {
            get { return currentCard != null ? currentCard.CardCode : string.Empty; }
        }
        /// <summary>
        /// Имя карты
        /// </summary>
        public string CardName
        {
            get { return currentCard != null ? currentCard.CardName : string.Empty; }
        }
        /// <summary>
        /// ПИН-код
        /// </summary>
        public string PINCode
        {
            get
            {
                if (currentCard == null) return string.Empty;
                // Returns a fixed mask when a PIN exists and an empty string when the PIN is null
                // or empty, so the PIN value itself is not exposed through this property.
                return !string.IsNullOrEmpty(currentCard.PinCode) ? "****" : string.Empty;
            }
        }
        /// <summary>
        /// Карта для оплаты
        /// </summary>
        public string PaymentCard
        {
            get
            {
            if (currentCard == null) return string.Empty;
            return currentCard.IsPayment ? CultureStrings.Yes : CultureStrings.No;
            }
        }
        /// <summary>
        /// Карта заблокирована
        /// </summary>
        public string CardLocked
        {
            get
            {
                if (currentCard == null) return string.Empty;
                return currentCard.Locked ? CultureStrings.Yes : CultureStrings.No;
            }
        }
        

        /// <summary>
        /// True only when a client is selected and its birthday has a value.
        /// </summary>
        private bool IsClientNotNullAndChiefBirthday
        {
            get
            {
                return (currentClient != null && currentClient.ClientBirthday != null);
            }
        }

        /// <summary>
        /// The init event goes out before the permission check, whether or not access is granted.
        /// On denial, the same Hashtable gains the error message and is sent as the init error
        /// event, and base.Show is skipped.
        /// </summary>
        public override void Show()
        {
            var eventParams = new Hashtable();
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormInit, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientsAndCardEditing));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormInitError, eventParams);
                return;
            }

            base.Show();
            
        }

        public override void Hide()
        {
            // Removes the shared "Client" and "DCard" entries that the selection setters publish.
            // The private fields keep their values, so the next Show still sees the old selection.
            ApplicationConroller.SharedData.Delete("Client");
            ApplicationConroller.SharedData.Delete("DCard");

            base.Hide();
        }

        public void Exit()
        {
            // Sends the exit-button event first, then hides, which also clears the shared entries.
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormExitButton, new Hashtable());
            Hide();
        }

        //_________________________________________________________________________
        /// <summary>
        /// Доступность клавиши "Добавить клиента"
        /// </summary>
        public bool IsAddClientAccessible
        {
            // Button availability combines selection state with profile parameters. Adding a
            // client needs only the registration flag because no selection is required.
            get { return Profile.Parameters[CashPvg.AllowClientsAndDCardReg]; }
        }
        /// <summary>
        /// Доступность клавиши "Редактировать клиента"
        /// </summary>
        public bool IsEditClientAccessible
        {
            // Editing and deleting a client require a selected client plus the same registration
            // flag that governs adding.
            get { return currentClient != null && Profile.Parameters[CashPvg.AllowClientsAndDCardReg]; }
        }
        /// <summary>
        /// Доступность клавиши "Удалить клиента"
        /// </summary>
        public bool IsDeleteClientAccessible
        {
            get { return currentClient != null && Profile.Parameters[CashPvg.AllowClientsAndDCardReg]; }
        }
        /// <summary>
        /// Доступность клавиши "Список клиентов"
        /// </summary>
        public bool IsClientFormAccessible
        {
            // This button reads the AddRegistrationForm parameter rather than
            // AllowClientsAndDCardReg.
            get { return currentClient != null && Profile.Parameters[CashPvg.AddRegistrationForm]; }
        }
        /// <summary>
        /// Доступность клавиши "Добавить карту"
        /// </summary>
        public bool IsAddCardAccessible
        {
            // Adding a card depends on a selected client, not a card, combined with the
            // card-editing parameter.
            get { return currentClient != null && Profile.Parameters[CashPvg.AllowDCardEditing]; }
        }
        /// <summary>
        /// Доступность клавиши "Редактировать карту"
        /// </summary>
        public bool IsEditCardAccessible
        {
            // Editing and deleting a card require a selected card plus the card-editing parameter.
            get { return currentCard != null  && Profile.Parameters[CashPvg.AllowDCardEditing]; }
        }
        /// <summary>
        /// Доступность клавиши "Удалить карту"
        /// </summary>
        public bool IsDeleteCardAccessible
        {
            get { return currentCard != null && Profile.Parameters[CashPvg.AllowDCardEditing]; }
        }
        /// <summary>
        /// Доступность клавиши "Выбрать карту"
        /// </summary>
        public bool IsChoiceCardAccessible
        {
            // Choosing a card depends only on a selected card, with no profile parameter.
            get { return currentCard != null; }
        }
        //_________________________________________________________________________



        /// <summary>
        /// Поиск карты
        /// </summary>
        /// <param name="cardCode">Код карты</param>
        /// <returns>True - карта и владелец карты найдены, False - не найдены</returns>
        public bool SearchCard(string cardCode)
        {
            // A null or empty code returns false before any event or permission check runs.
            if (string.IsNullOrEmpty(cardCode)) { return false; }

            // The searched code travels in the event parameters, and the same table is reused for
            // the error event.
            var eventParams = new Hashtable { { CashDeskEventInfo.CardCode, cardCode } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormSearchCardButton, eventParams);

            // Проверка прав оператора на поиск карты по её номеру
            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientsAndCardSearching));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormSearchCardError, eventParams);
                return false;
            }

            // If the code is not found, the user is warned with the code in the message and the
            // selection is cleared through ResetState, so the method returns false.
            DCard card = LoadCardByCode(cardCode);
            if (card == null)
            {
                string message = string.Format(CultureStrings.CardNotFound, cardCode);
                MessageService.ShowWarning(message, CultureStrings.WarningCaption);
                ResetState();
            }
            else
            {
                // Setting CurrentClient first selects that client's first card. If the owner
                // loads, the found card then replaces it through a second CurrentCard assignment,
                // so the card events fire twice: once for the first card and once for the found
                // one.
                CurrentClient = LoadClientByID(card.ClientID);
                // Если владелец карты найден
                if (CurrentClient != null)
                {
                    CurrentCard = card;
                }
            }

            // True only when the card's owner loaded. A card whose owner cannot be loaded leaves
            // both selections cleared, because a null client also nulls the card.
            return (CurrentClient != null);
        }

        /// <summary>
        /// Goes through the setter, which publishes null to shared data, clears the card and fires
        /// both selection events and both controller events.
        /// </summary>
        public void ResetState()
        {
            CurrentClient = null;
        }

        public void CreateClient()
        {
            var eventParams = new Hashtable();
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormCreateClient, eventParams);
            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientCreating));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormCreateClientError, eventParams);
                return;
            }

            // The new client comes from the gateway and is flagged IsNew before the client form
            // opens. The current selection is not changed here.
            var client = Session.GetGateway<IClientGateway>().CreateNew();
            client.IsNew = true;
            ShowClientForm(client);
        }

        public void EditClient()
        {
            // проверка null не нужна, т.к. кнопка текущей закладки "заблокирована"
            if (CurrentClient == null)
                return;
            // The client goes into the event parameters so that both the event and any error event
            // identify whose record was opened.
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditClient, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientEditing));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditClientError, eventParams);
                return;
            }

            ShowClientForm(CurrentClient);
        }

        public void LockClient()
        {
            // проверка null не нужна, т.к. кнопка текущей закладки "заблокирована"
            if (CurrentClient == null) { return; }
            // Locking reuses the edit-client event and the ClientEditing permission. The
            // lock-specific event is sent only after the request is saved.
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditClient, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientEditing));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditClientError, eventParams);
                return;
            }

            // Запрос на блокирование клиента
            var message = String.Format(CultureStrings.IsClientDelete, CurrentClient.ClientName);
            // The confirmation text uses the IsClientDelete string with the client's name. A
            // negative answer returns without any further event.
            var result = MessageService.ShowQuestion(message, CultureStrings.QuestionCaption);

            // Если результат запроса == НЕТ, то прерываем выполнение
            if (!result) { return; }

            try
            {
                // Режим отправки запроса через службы
                // (1 - через службы, 0 - попытка немедленного выполнения)
                if (Profile.Parameters[CashPvg.AllowDeleteClientOverProcessingService])
                {
                    // Service
                    var gateway = Session.GetGateway<ILocalRequestGateway>();

                    // Both kinds of request are created for the profile's SareaId and CashDeskId.
                    var localRequest = gateway.CreateNew(this.Profile.SareaId, Profile.CashDeskId);
                    localRequest.TargetSystem = (int)TargetSystemTypes.CashDeskRequests;
                    localRequest.RequestType = (int)CashDeskRequestTypes.ClientDelete;
                    localRequest.AddRequestItem(new RequestItem(1, CurrentClient.ClientID));
                    gateway.Save(localRequest);
                }
                else
                {
                    // Database
                    var gateway = Session.GetGateway<IBackRequestGateway>();

                    var backRequest = gateway.CreateNew(this.Profile.SareaId,  Profile.CashDeskId);
                    backRequest.RequestType = (int)CashDeskRequestTypes.ClientDelete;
                    backRequest.AddRequestItem(new RequestItem(1, CurrentClient.ClientID));
                    gateway.Save(backRequest);
                }
                // Only after a successful save are the lock event sent and the selection cleared.
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormLockClient, eventParams);
                ResetState();
            }
            catch (Exception e)
            {
                // On failure, the exception message joins the parameters and an edit-error event
                // is sent. The bare throw then rethrows with the original stack, and the selection
                // stays as it was.
                eventParams.Add(CashDeskEventInfo.ErrorMessage, e.Message);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditClientError, eventParams);
                throw;
            }
        }

        public void CreateCard()
        {
            // проверка null не нужна, т.к. кнопка текущей закладки "заблокирована"
            if (CurrentClient == null) { return; }
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormCreateCard, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.CardCreating));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormCreateCardError, eventParams);
                return;
            }

            // The new card is built locally, not from a gateway. It is bound to the selected
            // client's ID and marked IsNew, and the card form opens with both objects.
            var card = new DCard();
            card.ClientID = CurrentClient.ClientID;
            card.IsNew = true;
            ShowCardForm(card, CurrentClient);
        }

        public void EditCard()
        {
            // проверка null не нужна, т.к. кнопка текущей закладки "заблокирована"
            if (CurrentClient == null || CurrentCard == null) { return; }
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient },
                                              { CashDeskEventInfo.DCard, CurrentCard } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditCard, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.CardEditing));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditCardError, eventParams);
                return;
            }

            ShowCardForm(CurrentCard, CurrentClient);
        }

        public void LockCard()
        {
            // проверка null не нужна, т.к. кнопка текущей закладки "заблокирована"
            if (CurrentCard == null) { return; }
            // Only the card was checked, so the client entry may hold null. Hashtable accepts null
            // values.
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient },
                                                  { CashDeskEventInfo.DCard, CurrentCard } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditCard, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.CardEditing));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditCardError, eventParams);
                return;
            }

            // Запрос на блокирование карты
            var message = String.Format(CultureStrings.IsCardDelete, CurrentCard.CardCode);
            // The confirmation text uses the IsCardDelete string with the card code. A negative
            // answer returns with nothing saved.
            var result = MessageService.ShowQuestion(message, CultureStrings.QuestionCaption);

            // Если результат запроса == НЕТ, то прерываем выполнение
            if (!result) { return; }

            try
            {
                // Режим отправки запроса через службы
                // (1 - через службы, 0 - попытка немедленного выполнения)
                if (Profile.Parameters[CashPvg.AllowDeleteCardOverProcessingService])
                {
                    // Service
                    var gateway = Session.GetGateway<ILocalRequestGateway>();

                    var localRequest = gateway.CreateNew(this.Profile.SareaId,  Profile.CashDeskId);
                    localRequest.TargetSystem = (int)TargetSystemTypes.CashDeskRequests;
                    localRequest.RequestType = (int)CashDeskRequestTypes.DCardDelete;
                    localRequest.AddRequestItem(new RequestItem(1, CurrentCard.CardID));
                    gateway.Save(localRequest);
                }
                else
                {
                    // Database
                    var gateway = Session.GetGateway<IBackRequestGateway>();

                    var backRequest = gateway.CreateNew(this.Profile.SareaId,  Profile.CashDeskId);
                    backRequest.RequestType = (int)CashDeskRequestTypes.DCardDelete;
                    backRequest.AddRequestItem(new RequestItem(1, CurrentCard.CardID));
                    gateway.Save(backRequest);
                }

                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormLockCard, eventParams);

                // ResetState clears the client as well as the card, so after a card is locked the
                // screen has no selection at all.
                ResetState();
            }
            catch (Exception e)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, e.Message);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormEditCardError, eventParams);
                throw;

            }
        }

        public void ShowClientList()
        {
            var eventParams = new Hashtable();
            // Client search needs no selection. The search screen's hide handler updates
            // CurrentClient if a client was picked.
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormFindClient, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientSearching));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormFindClientError, eventParams);
                return;
            }

            FindClientController.Show();
        }

        public void ShowFormList()
        {
            // Requires a selected client. The form list opens for that client, and its hide is
            // reported through ChildFormClosed.
            if (CurrentClient == null) { return; }
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormSearchAndFillForm, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.FillingClientBlank));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormSearchAndFillFormError, eventParams);
                return;
            }

            FormListController.Show(CurrentClient);
        }

        public void ShowCardList()
        {
            // Requires a selected client. The card search opens for that client, and its hide
            // handler may replace CurrentCard.
            if (CurrentClient == null) { return; }
            var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient } };
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormFindCard, eventParams);

            bool isAccess = Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.CardSearching));
            if (!isAccess)
            {
                eventParams.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormFindCardError, eventParams);
                return;
            }

            FindCardController.Show(CurrentClient);
        }



        /// <summary>
        /// Order matters in this setter. The field, the shared "Client" entry and the selection
        /// event are updated before the card reload, so the card setter's event already carries the
        /// new client. FindClient is raised last, after the card is chosen, so FindCard handlers
        /// run first.
        /// </summary>
        private MP2003.Entities.Client CurrentClient
        {
            get { return currentClient; }
            set
            {
                currentClient = value;
                ApplicationConroller.SharedData.AddOrUpdate("Client", currentClient);

                var eventParams = new Hashtable { { CashDeskEventInfo.Client, currentClient } };
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormClientSelected, eventParams);

                if (currentClient == null)
                {
                    CurrentCard = null;
                }
                else
                {
                    // Picks the first card the gateway returns for this client, or null when the
                    // client has none.
                    CurrentCard = LoadClientFirstCard(currentClient.ClientID);
                }
                OnFindClient(new FindClientEventArgs(currentClient));
            }
        }

        private DCard CurrentCard
        {
            get { return currentCard; }
            set
            {
                // Publishes under "DCard", sends the card-selected event with both the current
                // client and card, then raises FindCard. A null card is published and reported the
                // same way.
                currentCard = value;
                ApplicationConroller.SharedData.AddOrUpdate("DCard", currentCard);

                var eventParams = new Hashtable { { CashDeskEventInfo.Client, CurrentClient },
                                                  { CashDeskEventInfo.DCard, currentCard } };
                CashDeskSys.EventCenter.SendEvent(CashDeskEvents.ClientFormDCardSelected, eventParams);

                OnFindCard(new FindDCardEventArgs(currentCard));
            }
        }


        #region Loaders
        /// <summary>
        /// Gateways are fetched from the session on each call rather than kept in fields.
        /// </summary>
        private DCard LoadCardByCode(string code)
        {
            var gateway = Session.GetGateway<IDCardGateway>();
            return gateway.LoadByCode(code);
        }
        private DCard LoadCardByID(string ID)
        {
            var gateway = Session.GetGateway<IDCardGateway>();
            return gateway.LoadByID(ID);
        }
        private MP2003.Entities.Client LoadClientByID(int ID)
        {
            var gateway = Session.GetGateway<IClientGateway>();
            return gateway.LoadByID(ID);
        }
        private DCard LoadClientFirstCard(int clientID)
        {
            var gateway = Session.GetGateway<IDCardGateway>();
            var cards = gateway.LoadByClientID(clientID);
            // An empty array yields null. Which card counts as first depends on the gateway's
            // order.
            if (cards.Length == 0) { return null; }
            return cards[0];
        }
        #endregion


        #region Sicreen management
        /// <summary>
        /// Created on first use with this session and hooked to OnControllerHide at that moment
        /// only, so later opens reuse the same instance and subscription.
        /// </summary>
        private ClientFormController ClientFormController
        {
            get
            {
                if (clientFormController == null)
                {
                    clientFormController = new ClientFormController(Session);
                    clientFormController.ControllerHide += this.OnControllerHide;
                }
                return clientFormController;
            }
        }
        private CardFormController CardFormController
        {
            get
            {
                if (cardFormController == null)
                {
                    cardFormController = new CardFormController(Session);
                    cardFormController.ControllerHide += this.OnControllerHide;
                }
                return cardFormController;
            }
        }
        /// <summary>
        /// Unlike the form controllers, the two search controllers hook dedicated handlers that
        /// read the picked item back into the selection.
        /// </summary>
        private FindCardController FindCardController
        {
            get
            {
                if (findCardController == null)
                {
                    findCardController = new FindCardController(Session);
                    findCardController.ControllerHide += this.FindCardController_ControllerHide;
                }
                return findCardController;
            }
        }
        private FindClientController FindClientController
        {
            get
            {
                if (findClientController == null)
                {
                    findClientController = new FindClientController(Session);
                    findClientController.ControllerHide += this.FindClientController_ControllerHide;
                }
                return findClientController;
            }
        }

        private FormListController FormListController
        {
            get
            {
                if (formListController == null)
                {
                    formListController = new FormListController(Session);
                    formListController.ControllerHide += this.OnControllerHide;
                }
                return formListController;
            }
        }


        private void ShowClientForm(MP2003.Entities.Client client)
        {
            // Throws ArgumentNullException naming the parameter. Callers here pass either a newly
            // built object or a current one they have already checked.
            if (client == null) throw new System.ArgumentNullException("Client");

            ClientFormController.Show(client);
        }
        
        private void ShowCardForm(DCard card, MP2003.Entities.Client client)
        {
            // Both objects are required, because the card form is opened for a card together with
            // its client.
            if (card == null) throw new System.ArgumentNullException("DCard");
            if (client == null) throw new System.ArgumentNullException("Client");

            CardFormController.Show(card, client);
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs when the card search hides. A picked card replaces only CurrentCard and leaves the
        /// client as it is. The FindCard event is sent whether or not anything was picked.
        /// </summary>
        private void FindCardController_ControllerHide(object sender, EventArgs args)
        {
            var controller = sender as FindCardController;
            if (controller != null && controller.SelectedCard != null)
            {
                CurrentCard = controller.SelectedCard;
            }
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.FindCard, new Hashtable());
        }
        /// <summary>
        /// A picked client goes through CurrentClient, which also selects that client's first card.
        /// The FindClient event goes out whether or not anything was picked.
        /// </summary>
        private void FindClientController_ControllerHide(object sender, EventArgs args)
        {
            var controller = sender as FindClientController;
            if (controller != null && controller.SelectedClient != null)
            {
                CurrentClient = controller.SelectedClient;
            }
            CashDeskSys.EventCenter.SendEvent(CashDeskEvents.FindClient, new Hashtable());
        }
        /// <summary>
        /// Shared hide handler for the client form, card form and form list children. It passes the
        /// child's FormResult on through ChildFormClosed, and a sender that is not an
        /// IGuiController is ignored.
        /// </summary>
        private void OnControllerHide(object sender, EventArgs args)
        {
            var controller = sender as IGuiController;
            if (controller != null)
            {
                OnChildFormClosed(new FormResultEventArgs(controller.FormResult));
            }
        }
        #endregion
    }
}
