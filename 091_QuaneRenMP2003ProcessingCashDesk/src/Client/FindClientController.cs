/*
 * Backs a client search dialog: it keeps the last list of clients fetched by name. While the user
 * keeps extending the same search text, it narrows that list in memory instead of asking the
 * gateway again. BeginFindClient fills an initial list, FindClient decides on each call whether to
 * reload or to filter, and EndFindClient clears the cached search so the next one starts fresh. A
 * separate search by comment asks a remote account service for client IDs and then loads each
 * client. Show clears the previous selection and SetSelectedClient stores the pick and hides the
 * dialog, so SelectedClient is null unless a client was chosen.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCenter.Service;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
    public class FindClientController : GuiController<IFindClientPresenter>
    {
        /// <summary>
        /// Text that the cached clientsList was loaded for; empty means no name search has been
        /// cached yet.
        /// </summary>
        private string findClientName = string.Empty;
        /// <summary>
        /// True when the cached list may be incomplete, because it reached the load limit or came
        /// from BeginFindClient. An incomplete list cannot be filtered and must be reloaded.
        /// </summary>
        private bool isNeedLoadArt = true;
        MP2003.Entities.Client selectedClient = null;
        MP2003.Entities.Client[] clientsList = null;
        IAccountService accountService;

        public FindClientController(ISession session) :
            base(session)
        { }

        public MP2003.Entities.Client SelectedClient
        {
            get { return selectedClient; }
        }

        public override void Show()
        {
            // Cleared on every show, so a dialog closed without a choice leaves SelectedClient
            // null.
            selectedClient = null;
            base.Show();
        }

        public void SetSelectedClient(MP2003.Entities.Client client)
        {
            selectedClient = client;
            Hide();
        }

        /// <summary>
        /// Resets the cached text, flag and list, so the next FindClient call loads from the
        /// gateway.
        /// </summary>
        public void EndFindClient()
        {
            findClientName = string.Empty;
            isNeedLoadArt = true;
            clientsList = null;
        }

        /// <summary>
        /// Returns the cached list unchanged while clientName is shorter than the
        /// ClientNameLenthLoad parameter; clientName must not be null. Filtering is used only when
        /// the new text starts with a non-empty cached text and the cache is complete; a shorter or
        /// changed text reloads. Example with a threshold of 3 and a limit of 500: "iva" loads from
        /// the gateway. If 120 clients come back, "ivan" is filtered from those 120. Had 500 come
        /// back, "ivan" would load again.
        /// </summary>
        public MP2003.Entities.Client[] FindClient(string clientName)
        {
            int clientNameLenth = clientName.Length;
            if (clientNameLenth >= Profile.Parameters.GetIntParameter(CashPvg.ClientNameLenthLoad) &&
                Profile.Parameters.GetIntParameter(CashPvg.ClientNameLenthLoad) != null)
            {
                //Проверяем, есть ли уже загруженные клиенты
                if (findClientName.Length <= clientName.Length)
                {
                    //Если в строках одинаковое начало и новая строка длинее ранее загруженной
                    if (clientName.Substring(0, findClientName.Length) == findClientName &&
                        findClientName.Length != 0 &&
                        !isNeedLoadArt)
                    {
                        //Отбираем из ранее загруженных клиентов
                        return FiltreClients(clientName);
                    }
                    else
                        return LoadClients(clientName);
                }
                else
                    return LoadClients(clientName);
            }
            else
                return clientsList;
        }

        /// <summary>
        /// Loads the first CountArtBeginFind clients (500 when the parameter is unset) without a
        /// name, and marks the list for reload so it is never filtered.
        /// </summary>
        public MP2003.Entities.Client[] BeginFindClient()
        {
            IClientGateway clientGateway = Session.GetGateway<IClientGateway>();
            int getArtMax = Profile.Parameters.GetIntParameter(CashPvg.CountArtBeginFind) != null ?
                            Profile.Parameters.GetIntParameter(CashPvg.CountArtBeginFind).Value : 500;
            clientsList = clientGateway.LoadTop(getArtMax);
            isNeedLoadArt = true;
            return clientsList;

        }
        /// <summary>
        /// An empty text shows a warning and returns an empty array without calling the service. On
        /// failure it shows and logs the inner exception if there is one, and returns the clients
        /// loaded before the failure.
        /// </summary>
        public MP2003.Entities.Client[] FindClientByComment(string searchText)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                MessageService.ShowWarning(CultureStrings.SearchParamIsEmpty,
                    CultureStrings.WarningCaption);
                return new MP2003.Entities.Client[] { };
            }

            List<MP2003.Entities.Client> result = new List<MP2003.Entities.Client>();
            ICollection<int> clientIDArray = null;
            try
            {
                Presenter.ShowWait(CultureStrings.ProcessingServerWait, delegate
                {
                    clientIDArray = AccountService.FindClient(searchText, true);

                });
                // clientIDArray is read after ShowWait returns, so this check depends on the
                // delegate having run by then.
                if (clientIDArray == null || clientIDArray.Count == 0)
                {
                    return result.ToArray();
                }
                else
                {
                    IClientGateway clientGateway = Session.GetGateway<IClientGateway>();

                    foreach (int clientId in clientIDArray)
                    {
                        MP2003.Entities.Client client = clientGateway.LoadByID(clientId);
                        // IDs with no matching client are skipped.
                        if (client != null)
                        {
                            result.Add(client);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                if (ex.InnerException == null)
                {
                    MessageService.ShowAndLogException(ex);
                }
                else
                {
                    MessageService.ShowAndLogException(ex.InnerException);
                }
                
            }
                                      
            return result.ToArray();
        }

        MP2003.Entities.Client[] LoadClients(string clientName)
        {
            int findArtCount = Profile.Parameters.GetIntParameter(CashPvg.CountArtBeginFind) != null ?
                               Profile.Parameters.GetIntParameter(CashPvg.CountArtBeginFind).Value : 500;

            IClientGateway clientGateway = Session.GetGateway<IClientGateway>();
            Presenter.ShowWait(CultureStrings.WaitFindArt, delegate
            {
                clientsList = clientGateway.LoadTop(clientName, findArtCount);
            });
            // A result that reaches the limit may leave out further matches, so it is flagged for
            // reload. The text is recorded so later calls can test whether they extend it.
            isNeedLoadArt = clientsList.Length >= findArtCount;
            findClientName = clientName;
            return clientsList;
        }

        MP2003.Entities.Client[] FiltreClients(string clientName)
        {
            List<MP2003.Entities.Client> filtredClients = new List<MP2003.Entities.Client>(clientsList.Length);
            foreach (MP2003.Entities.Client client in clientsList)
            {
                // Matches by case-insensitive substring in the current culture; clients with no
                // name are left out.
                if (!string.IsNullOrEmpty(client.ClientName) && client.ClientName.IndexOf(clientName, StringComparison.CurrentCultureIgnoreCase) != -1)
                    filtredClients.Add(client);
            }
            return filtredClients.ToArray();
        }

        /// <summary>
        /// Created on first use with the WebAccountServiceTimeout parameter (5 when unset) and the
        /// profile's service URL, then reused for the controller's lifetime.
        /// </summary>
        IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    int timeout = Profile.Parameters.GetIntParameter(CashPvg.WebAccountServiceTimeout) == null
                        ? 5 : Profile.Parameters.GetIntParameter(CashPvg.WebAccountServiceTimeout).Value;
                    accountService = AccountFactory.CreateRemoteService(Profile.Parameters[CashSPvg.FSOWebAccountServiceURL], timeout);
                }
                return accountService;
            }
        }

    }
}
