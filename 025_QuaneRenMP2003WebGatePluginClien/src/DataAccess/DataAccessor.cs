/*
 * Sends each data operation of the web editor as an HTTP request to the backend that hosts the
 * plug-in, and turns the reply into entities or page navigation. Each method builds a request with
 * CreateRequest, adds string parameters, and hands it to the session-wide SessionHttpDataAccessor,
 * which returns a result code and a DataTable. A code equal to GlobalConstants.SuccessCode leads
 * to mapping rows through the mapper classes, or to storing the logged-in client, a message or a
 * redirect target in the session StateController. Most other codes redirect to the error page. The
 * update methods send only the fields that differ from a supplied current state.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;

using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;
using QuaneRen.MP2003.Globals;

#endregion

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.DataAccess
{
    /// <summary>
    /// Instance of this class performs all data access
    /// via HTTP to backend that hosts web gate plug-in.
    /// </summary>
    sealed class DataAccessor
    {
        /// <summary>
        /// Authorizes client by card code and pin code.
        /// </summary>
        /// <param name="cardCode">Client card code.</param>
        /// <param name="pinCode">Client pin code.</param>
        /// <returns>Whether client was authorized or not.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="cardCode"/> is null.</exception>
        public bool ProceedAuthentication(string cardCode, string pinCode)
        {
            // Only the card code is required; a null pin code is allowed and changes what is sent.
            if (cardCode == null)
            {
                throw new ArgumentNullException("cardCode");
            }

            bool isClientAuthorized;
            // Login is a GET request to the login module, so the card code and pin travel as
            // ordinary request parameters.
            HttpClientRequest request = CreateRequest(
                LogInConstants.ModuleName,
                false);
            request.Parameters.Add(LogInConstants.CardCodeParameterName, cardCode);
            // A null pin leaves the pin parameter out entirely, while an empty string is still
            // sent as an empty value.
            if (pinCode != null)
            {
                request.Parameters.Add(LogInConstants.CardPinParameterName, pinCode);
            }

            int resCode;
            DataTable resTable;
            // GetResponse fills both out values: the backend result code and the table of returned
            // rows.
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            // A success reply is expected to carry the client in its first row, because Rows[0]
            // throws on an empty table. The mapped client is stored in the session StateController
            // so later pages in the same session can read it.
            if (resCode == GlobalConstants.SuccessCode)
            {
                Client loggedInClient = ClientMapper.CreateFromRow(resTable.Rows[0], null);
                SessionSingleton<StateController>.Instance.Client = loggedInClient;
                isClientAuthorized = true;
            }
            else
            {
                // Any code other than success yields false without a redirect, leaving it to the
                // caller to report the failed login.
                isClientAuthorized = false;
            }
            return isClientAuthorized;
        }

        /// <summary>
        /// Performs LogOff action.
        /// </summary>
        public void LogOut()
        {
            // The request has no parameters, so nothing about the client is sent with it.
            HttpClientRequest request = CreateRequest(
                LogOutConstants.ModuleName, false);
            
            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            // On success the session state is cleared through StateController.LogOut before the
            // user is sent to the login page. On failure the session state is left as it was and
            // the user goes to the error page.
            if (resCode == GlobalConstants.SuccessCode)
            {
                SessionSingleton<StateController>.Instance.LogOut();
                // Redirect to login page.
                ApplicationGlobal.Instance.Redirect("~/Login.aspx");
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
        }

        /// <summary>
        /// Loads the list of areas as id and name pairs, built directly from the raw reply rows
        /// rather than through a mapper class.
        /// </summary>
        public IEnumerable<SAreaInfo> LoadSAreas()
        {
            HttpClientRequest request = CreateRequest(
                LoadSAreasConstants.ModuleName, false);

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                List<SAreaInfo> result = new List<SAreaInfo>();
                // A success reply without a table gives an empty list rather than null.
                if (resTable == null)
                {
                    return result;
                }
                int sAreaId;
                string  sAreaName;
                foreach (DataRow row in resTable.Rows)
                {
                    // Convert.ToInt32 accepts the id whether the column holds a number or numeric
                    // text; a DBNull id would throw. A DBNull name becomes an empty string through
                    // ToString.
                    sAreaId = Convert.ToInt32(row[SyncConst.SArea.SAreaID]);
                    sAreaName = row[SyncConst.SArea.SAreaName].ToString();
                    result.Add(new SAreaInfo(sAreaId, sAreaName));
                }
                return result;
            }
            // Redirect to error page.
            ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            // This path follows the error redirect. A caller that gets control back here receives
            // null rather than a list.
            return null;
        }

        /// <summary>
        /// Loads client by its id.
        /// </summary>
        /// <param name="clientId">Identifier to search by.</param>
        /// <returns>Loaded client.</returns>
        /// <exception cref="Exception">Failed to load client.</exception>
        public QuaneRen.MP2003.Entities.Client LoadClient(int clientId)
        {
            // The request carries no parameters, unlike LoadClientGroup, which sends the group id.
            HttpClientRequest request = CreateRequest(
                LoadClientConstants.ModuleName, false);

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // A success reply with no rows sends the user back to the login page instead of
                // returning a client.
                if (resTable.Rows.Count < 1)
                {
                    ApplicationGlobal.Instance.Redirect("~/Login.aspx");
                }
                else
                {
                    Client result = ClientMapper.CreateFromRow(resTable.Rows[0], null);
                    // A second request loads the client's group by ClientGroupID, so one
                    // LoadClient call makes two round trips to the backend.
                    ClientGroup grp = LoadClientGroup(result.ClientGroupID);
                    // LoadClientGroup returns null when its reply has no rows; that case redirects
                    // to the error page here.
                    if (grp == null)
                    {
                        ApplicationGlobal.Instance.Redirect("~/Error.aspx");
                    }
                    result.ClientGroup = grp;
                    return result;
                }
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            // C# requires every path of a value-returning method to return or throw, so the
            // redirect branches end here.
            throw new Exception();
        }

        /// <summary>
        /// Loads client group by its id.
        /// </summary>
        /// <param name="groupId">Client group id.</param>
        /// <returns>Loaded object.</returns>
        /// <exception cref="Exception">Failed to load object.</exception>
        private ClientGroup LoadClientGroup(int groupId)
        {
            HttpClientRequest request = CreateRequest(
                LoadClientGroupConstants.ModuleName, false);
            // The group id is sent as its decimal text; for example, 7 becomes "7".
            request.Parameters.Add(
                LoadClientGroupConstants.GroupIdParameterName, groupId.ToString());

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // Zero rows gives null instead of throwing, so that LoadClient can choose the
                // error redirect.
                if (resTable.Rows.Count < 1)
                {
                    return null;
                }
                // The DiscID and BonusID columns are registered with the convertor and
                // TerminateEmptyStrings runs over the reply table before the first row is mapped.
                // ClientGroupMapper therefore sees the table after the convertor has processed
                // those two columns.
                ResponseTableConvertor convertor = new ResponseTableConvertor();
                convertor.AddColumnNameToTerminate(SyncConst.ClntGrp.DiscID);
                convertor.AddColumnNameToTerminate(SyncConst.ClntGrp.BonusID);
                convertor.TerminateEmptyStrings(resTable);
                return ClientGroupMapper.CreateFromRow(resTable.Rows[0], null);
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            throw new Exception();
        }

        /// <summary>
        /// Updates client.
        /// </summary>
        /// <param name="client">Client to update.</param>
        /// <exception cref="ArgumentNullException"><paramref name="client"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="client"/> does not contains any changes.</exception>
        public void UpdateClient(int sAreaId, Client client, Client currentClientState)
        {
            // Both the edited client and the state it was loaded with are required, because every
            // field is compared against that earlier state.
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }
            if(currentClientState == null)
            {
                throw new ArgumentNullException("currentClientState");
            }

            HttpClientRequest request = CreateRequest(
                UpdateClientConstants.ModuleName, false);
            // The area id is always sent, even when only one client field changed.
            request.Parameters.Add(
                UpdateClientConstants.SAreaId, sAreaId.ToString());
            bool hasAnyChanges = false;
            // Only fields that differ from currentClientState are added. For example, if only
            // Phone changed from "111" to "222", the request carries just SAreaId and Phone.
            if (client.ClientName != currentClientState.ClientName)
            {
                request.Parameters.Add(UpdateClientConstants.ClientName, client.ClientName);
                hasAnyChanges = true;
            }
            if (client.Locked != currentClientState.Locked)
            {
                hasAnyChanges = true;
                // The lock flag is sent as "1" for locked and "0" for unlocked.
                string isBlocked =  client.Locked ? "1" : "0";
                request.Parameters.Add(UpdateClientConstants.BlockingFlag, isBlocked);
            }
            if (client.Email != currentClientState.Email)
            {
                hasAnyChanges = true;
                // A null email that differs from the old value is sent as an empty string, so the
                // backend still receives the parameter. For example, changing "a@b" to null sends
                // an empty Email value.
                request.Parameters.Add(UpdateClientConstants.EMail, (client.Email == null) ? string.Empty : client.Email);
            }
            if (client.Phone != currentClientState.Phone)
            {
                hasAnyChanges = true;
                request.Parameters.Add(UpdateClientConstants.Phone, (client.Phone == null) ? string.Empty : client.Phone);
            }
            // When nothing differs, the method throws before any request is built and sent, so no
            // empty update reaches the backend.
            if (!hasAnyChanges)
            {
                throw new ArgumentException("Client object doesn't contain any changes!");
            }
            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            // On success the completion message and the page to return to are stored in the
            // session StateController, and the user is sent to the completion page.
            if(resCode == GlobalConstants.SuccessCode)
            {
                // Request was successfully created.
                // Show operation result information and
                // redirect to success page.
                SessionSingleton<StateController>.Instance.OperationCompletedMessage =
                    CultureStrings.ClientRequestCreated;
                // After the completion page, the user is sent back to the client information page.
                SessionSingleton<StateController>.Instance.RedirectUrl = "~/ClientInfo.aspx";
                ApplicationGlobal.Instance.Redirect("~/OperationCompleted.aspx");
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
        }

        /// <summary>
        /// Loads client cards.
        /// </summary>
        /// <returns>Client cards list.</returns>
        /// <exception cref="Exception">Failed to load list.</exception>
        public IEnumerable<DCard> LoadClientCards()
        {
            HttpClientRequest request = CreateRequest(
                GetCardsConstants.ModuleName, false);

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // A reply with no rows gives an empty list without calling the mapper.
                if (resTable.Rows.Count < 1)
                {
                    return new List<DCard>();
                }
                return DCardMapper.CreateFromTable(resTable);
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            throw new Exception();
        }

        /// <summary>
        /// Saves changes of discount card.
        /// </summary>
        /// <param name="isPayment">Use for payment or not.</param>
        /// <param name="isLocked">Blocked or not.</param>
        public void SaveCard(int sAreaId, string cardId, string cardName,
            bool isPayment, bool isLocked, DCard currentState)
        {
            // The card name and the current state are required, but cardId is not checked and is
            // always sent.
            if (cardName == null)
            {
                throw new ArgumentNullException("cardName");
            }
            if (currentState == null)
            {
                throw new ArgumentNullException("currentState");
            }
            HttpClientRequest request = CreateRequest(
                SetCardConstants.ModuleName, false);
            // The area id and card id are sent on every save, whatever else changed.
            request.Parameters.Add(
                SetCardConstants.SAreaId, sAreaId.ToString());
            bool hasAnyChanges = false;
            request.Parameters.Add(
                SetCardConstants.CardIdParameterName, cardId);
            // Each field is compared with currentState and sent only when it differs. For example,
            // changing only isLocked from false to true adds the locked flag "1" next to the area
            // and card ids.
            if (cardName != currentState.CardName)
            {
                hasAnyChanges = true;
                request.Parameters.Add(
                    SetCardConstants.CardNameParameterName, cardName);
            }
            if (isPayment != currentState.IsPayment)
            {
                // Both flags use "1" for true and "0" for false.
                string isPaymentStr = isPayment ? "1" : "0";
                request.Parameters.Add(
                    SetCardConstants.IsPaymentParameterName, isPaymentStr);
                hasAnyChanges = true;
            }
            if (isLocked != currentState.Locked)
            {
                string isLockedStr = isLocked ? "1" : "0";
                request.Parameters.Add(
                    SetCardConstants.IsLockedParameterName, isLockedStr);
                hasAnyChanges = true;
            }
            // If no field differs, the method throws before any request is sent.
            if (!hasAnyChanges)
            {
                throw new ArgumentException(
                    "Card object doesn't contain any changes!");
            }
            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // Request was successfully created.
                // Show operation result information and
                // redirect to success page.
                SessionSingleton<StateController>.Instance.OperationCompletedMessage =
                    CultureStrings.ClientRequestCreated;
                // After the completion page, the user returns to the card list.
                SessionSingleton<StateController>.Instance.RedirectUrl = "~/CardsInfo.aspx";
                ApplicationGlobal.Instance.Redirect("~/OperationCompleted.aspx");
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
        }

        /// <summary>
        /// Loads client accounts list.
        /// </summary>
        /// <returns>Client accounts list.</returns>
        public IEnumerable<ClientAccount> LoadAccounts()
        {
            HttpClientRequest request = CreateRequest(
                LoadAccountsConstants.ModuleName, false);

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // Both a missing table and a table with no rows give an empty list.
                if (resTable == null ||
                    resTable.Rows.Count < 1)
                {
                    return new List<ClientAccount>();
                }
                // The close time column is registered with the convertor before mapping, and the
                // reply table is then processed as a whole.
                ResponseTableConvertor convertor = new ResponseTableConvertor();
                convertor.AddColumnNameToTerminate(ClientAccountMapper.closeTimeColumnName);
                convertor.TerminateEmptyStrings(resTable);
                return ClientAccountMapper.CreateFromTable(resTable);
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            // This path follows the error redirect; a caller that gets control back here receives
            // null.
            return null;
        }

        /// <summary>
        /// Loads client forms list.
        /// </summary>
        /// <returns>Client forms list.</returns>
        public IEnumerable<ClientForm> LoadClientForms(int sAreaId)
        {
            HttpClientRequest request = CreateRequest(
                LoadClientFormsConstants.ModuleName, false);
            // Forms are requested for one area, given by its id as decimal text.
            request.Parameters.Add(LoadClientFormsConstants.SAreaId, sAreaId.ToString());
            
            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // A missing table gives an empty array. A table with zero rows still goes through
                // the convertor and the mapper.
                if (resTable == null)
                {
                    return new ClientForm[0];
                }
                ResponseTableConvertor convertor = new ResponseTableConvertor();
                // The ActiveFrom and ActiveTo columns are registered so that TerminateEmptyStrings
                // covers both ends of the active period before mapping.
                convertor.AddColumnNameToTerminate(SyncConst.ClntForm.ActiveFrom);
                convertor.AddColumnNameToTerminate(SyncConst.ClntForm.ActiveTo);
                convertor.TerminateEmptyStrings(resTable);
                return ClientFormMapper.CreateFromTable(resTable);
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            throw new Exception();
        }

        /// <summary>
        /// Gets client form items.
        /// </summary>
        /// <returns>Gets items.</returns>
        public IEnumerable<ClientFormItem> GetClientFormItems(int clientFormId)
        {
            // Items are requested for one form, given by its id as decimal text.
            HttpClientRequest request = CreateRequest(
                LoadClientFormItemsConstants.ModuleName, false);
            request.Parameters.Add(
                LoadClientFormItemsConstants.ClientFormIdParameterName, clientFormId.ToString());

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // The reply table is passed to the mapper as received, with no row count or null
                // check here.
                return ClientFormItemMapper.CreateItemsFromTable(resTable);
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            throw new Exception();
        }

        /// <summary>
        /// Saves client form items.
        /// </summary>
        /// <param name="items">Client form items.</param>
        public void SaveClientFormItems(int sAreaId, IEnumerable<ClientFormItem> items, int clientFormId)
        {
            // This is the only POST request in the class, because the items travel in the request
            // body rather than as ordinary parameters.
            HttpClientRequest request = CreateRequest(
                SaveClientFormItemConstants.ModuleName, true);
            request.Parameters.Add(
                SaveClientFormItemConstants.SAreaId, sAreaId.ToString());
            // The items are turned into a DataTable and written as XML into the StringBuilder
            // through the StringWriter. The resulting XML text becomes one body parameter, while
            // the area and form ids stay ordinary parameters.
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            DataTable itemsTable = ClientFormItemMapper.CreateClientFormItemBaseTable(items);
            itemsTable.WriteXml(sw);
            string serializedTable = sb.ToString();
            request.BodyParameters.Add(SaveClientFormItemConstants.ItemsParameterName, serializedTable);
            request.Parameters.Add(
                SaveClientFormItemConstants.ClientFormIDParameterName,
                clientFormId.ToString());

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            if (resCode == GlobalConstants.SuccessCode)
            {
                // The completion message and return page are stored before the redirect, so the
                // completion page can lead back to the form list.
                SessionSingleton<StateController>.Instance.OperationCompletedMessage =
                    CultureStrings.ClientRequestCreated;
                SessionSingleton<StateController>.Instance.RedirectUrl = "~/ClientForms.aspx";
                // The edited items are saved, so they are cleared before Redirect ends the request.
                SessionSingleton<StateController>.Instance.ClearEditedItems();
                ApplicationGlobal.Instance.Redirect("~/OperationCompleted.aspx");
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            throw new Exception();
        }

        /// <summary>
        /// Creates request object.
        /// </summary>
        /// <returns>Client request object.</returns>
        private static HttpClientRequest CreateRequest(
            string queryName,
            bool isPostRequest)
        {
            // The URL is a path of two segments: the plug-in id and the module name. For example,
            // a module name of "X" gives "/" + PluginGuid + "/X".
            HttpClientRequest request = new HttpClientRequest();
            request.IsPostRequest = isPostRequest;
            request.Url = string.Format(
                "/{0}/{1}",
                GlobalConstants.PluginGuid,
                queryName);
            return request;
        }

        /// <summary> Creates new client for existing card.
        /// </summary>
        /// <param name="newClient">Registration request object.</param>
        /// <returns> Whether passed login is already used or not.</returns>
        public bool CreateClient(Client newClient, string login, string password, int sAreaId)
        {
            // Builds a registration request from newClient plus the login, password and area id.
            // newClient is not checked for null before its fields are read.
            HttpClientRequest request = CreateRequest(
                CreateClientWithCardConstants.ModuleName, false);
            request.Parameters.Add(
                CreateClientWithCardConstants.ClientGroup, newClient.ClientGroupID.ToString());
            request.Parameters.Add(
                CreateClientWithCardConstants.ClientName, newClient.ClientName);
            // A new client is always sent unblocked, as "0".
            request.Parameters.Add(
                CreateClientWithCardConstants.BlockingFlag, "0");
            request.Parameters.Add(
                CreateClientWithCardConstants.SAreaId, sAreaId.ToString());
            // Unlike UpdateClient, an empty or null email or phone is left out rather than sent as
            // an empty string.
            if (!string.IsNullOrEmpty(newClient.Email))
            {
                request.Parameters.Add(
                    CreateClientWithCardConstants.EMail, newClient.Email);
            }
            if (!string.IsNullOrEmpty(newClient.Phone))
            {
                request.Parameters.Add(
                    CreateClientWithCardConstants.Phone, newClient.Phone);
            }
            request.Parameters.Add(
                CreateClientWithCardConstants.Login, login);
            request.Parameters.Add(
                CreateClientWithCardConstants.Password, password);

            int resCode;
            DataTable resTable;
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            // Four outcomes: success and a not-found group both store a message, go to the
            // completion page and return true. A login in use returns false with no redirect, so
            // the calling page can report it. Any other code redirects to the error page and
            // returns false.
            if (resCode == GlobalConstants.SuccessCode)
            {
                // Request was successfully created.
                // Show operation result information and
                // redirect to success page.
                SessionSingleton<StateController>.Instance.OperationCompletedMessage =
                    CultureStrings.RegistrtionRequestCreated;
                SessionSingleton<StateController>.Instance.RedirectUrl = "~/Login.aspx";
                ApplicationGlobal.Instance.Redirect("~/OperationCompleted.aspx");
                return true;
            }
            else if (resCode == CreateClientWithCardConstants.LoginInUseResultCode)
            {
                return false;
            }
            else if (resCode == CreateClientWithCardConstants.GroupNotFound)
            {
                // For a missing group, the completion page shows the group message instead of a
                // registration message and then leads to the login page.
                SessionSingleton<StateController>.Instance.OperationCompletedMessage =
                    CultureStrings.GroupNotFound;
                SessionSingleton<StateController>.Instance.RedirectUrl = "~/Login.aspx";
                ApplicationGlobal.Instance.Redirect("~/OperationCompleted.aspx");
                return true;
            }
            else
            {
                // Redirect to error page.
                ApplicationGlobal.Instance.Redirect("~/Error.aspx");
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the backend answers with the success code. The reply table is
        /// ignored, and the email is sent as given without a null check.
        /// </summary>
        public bool CheckEMail(string email)
        {
            int resCode;
            DataTable resTable;
            HttpClientRequest request = CreateRequest(CheckClientEmailConstants.ModuleName, false);
            request.Parameters.Add(CheckClientEmailConstants.Email, email);
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);
            return resCode == GlobalConstants.SuccessCode;
        }

        /// <summary>
        /// Sends three check requests one after another, for card code, email and phone, each with
        /// a fixed value. Their results overwrite the same variables and are never read.
        /// </summary>
        public void Test()
        {
            int resCode;
            DataTable resTable;

            string cardCode = "1";
            HttpClientRequest request = CreateRequest(CheckCardCodeConstants.ModuleName, false);
            request.Parameters.Add(CheckCardCodeConstants.CardCode, cardCode);
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            string email = "123";
            request = CreateRequest(CheckClientEmailConstants.ModuleName, false);
            request.Parameters.Add(CheckClientEmailConstants.Email, email);
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);

            string phone = "123";
            request = CreateRequest(CheckClientPhoneConstants.ModuleName, false);
            request.Parameters.Add(CheckClientPhoneConstants.Phone, phone);
            SessionSingleton<SessionHttpDataAccessor>.Instance.GetResponse(request, out resCode, out resTable);
        }
    }
}
