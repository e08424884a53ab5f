/*
 * Keeps one web client's working data between requests: the signed-in client, a client being
 * registered, the client's cards and forms, and form item values the user has edited. Load methods
 * fetch fresh lists through Global.Instance.DataAccessor and cache them in fields. The hash
 * lookups then search those cached lists, so the matching Load call must come first. When a
 * prerequisite is missing, the browser is sent to the login page through ApplicationGlobal.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer
{
    using Settings = QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Properties.Settings;

    /// <summary>
    /// Holds the state of the current web client session.
    /// </summary>
    internal sealed class StateController : SessionSingleton<StateController>
    {
        #region Fields

        /// <summary>
        /// Text fields start as empty strings, so their getters return "" rather than null before
        /// anything is assigned.
        /// </summary>
        private string sourcePage = string.Empty;
        private string operationCompletedMessage = string.Empty;
        private string redirectUrl = string.Empty;
        private Client client;
        private Client newClient;
        /// <summary>
        /// Filled only by LoadClientCards and read by GetCardByHash; LogOut sets it back to null.
        /// </summary>
        private List<DCard> cards;
        /// <summary>
        /// Filled only by LoadClientForms and read by GetClientFormByHash; LogOut sets it back to
        /// null.
        /// </summary>
        private List<ClientForm> clientForms;
        private ClientFormItem itemToEdit;
        private List<ClientFormItem> clientFormItems;

        /// <summary>
        /// Created up front so SetItem and ClearEditedItems work before any load. The list survives
        /// both LoadClientFormItems reloads and LogOut, and only ClearEditedItems empties it.
        /// </summary>
        private List<ClientFormItem> editedItems = new List<ClientFormItem>();
        private int clientFormId;

        // --------------------------------------------------------------------

        #endregion // Fields

        #region Constructors

        public StateController()
        {
        }

        #endregion // Constructors

        #region Other public methods

        /// <summary>
        /// Matches by the item type's equality, not by reference. If an equal item is already
        /// recorded, only its Value is copied over: recording an item with value "a" and then an
        /// equal one with "b" leaves one entry holding "b". Otherwise the passed object itself is
        /// added.
        /// </summary>
        public void SetItem(ClientFormItem item)
        {
            int index = editedItems.IndexOf(item);
            if (index < 0)
            {
                editedItems.Add(item);
                return;
            }

            editedItems[index].Value = item.Value;
        }

        /// <summary>
        /// Always refetches the form's items, then copies each recorded edit onto the equal fetched
        /// item so unsaved values survive the reload. Edits with no equal item in the fetched list
        /// are skipped but stay recorded.
        /// </summary>
        public IEnumerable<ClientFormItem> LoadClientFormItems(int clientFormId)
        {
            this.clientFormId = clientFormId;
            clientFormItems = new List<ClientFormItem>(Global.Instance.DataAccessor.GetClientFormItems(clientFormId));

            foreach(var item in editedItems)
            {
                int index = clientFormItems.IndexOf(item);
                if (index >= 0)
                {
                    clientFormItems[index].Value = item.Value;
                }
            }

            return clientFormItems;
        }

        public void ClearEditedItems()
        {
            editedItems.Clear();
        }

        // --------------------------------------------------------------------

        #endregion // Other public methods

        #region Public properties
        
        public ClientFormItem ItemToEdit
        {
            get { return itemToEdit; }
            set { itemToEdit = value; }
        }

        /// <summary>
        /// Gets or sets the current client.
        /// </summary>
        public Client Client
        {
            get { return this.client; }
            set { this.client = value; }
        }

        /// <summary>
        /// Gets or sets the new client.
        /// </summary>
        public Client NewClient
        {
            get { return this.newClient; }
            set { this.newClient = value; }
        }

        public string SourcePage
        {
            get { return sourcePage; }
            set
            {
                // Null is refused so SourcePage never returns null; empty strings are accepted.
                if (value == null)
                {
                    throw new ArgumentNullException("sourcePage");
                }

                this.sourcePage = value;
            }
        }

        public string OperationCompletedMessage
        {
            get { return operationCompletedMessage; }
            set { operationCompletedMessage = value; }
        }

        public string RedirectUrl
        {
            get { return redirectUrl; }
            set { redirectUrl = value; }
        }

        public int SAreaId
        {
            // Read from application settings on each call rather than stored per session.
            get { return Settings.Default.SAreaId; }
        }

        public int DefaultGroupId
        {
            get { return Settings.Default.DefaultClientGroupId; }
        }

        #endregion // Properties

        #region Public methods

        /// <summary>
        /// Logout current user and clear all session information.
        /// </summary>
        public void LogOut()
        {
            // Only the client, cards and forms are dropped; NewClient, ItemToEdit, the edited
            // items and the message and redirect texts keep their values.
            this.client = null;
            this.cards = null;
            this.clientForms = null;
        }

        /// <summary>
        /// Reload data about client.
        /// </summary>
        /// <returns>
        /// Data about client <see cref="QuaneRen.MP2003.Entities.Client"/>.
        /// </returns>
        public Client ReloadClient()
        {
            // A missing client means nobody has logged in during this session, so the browser is
            // sent to the login form.
            if (this.client == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }

            DataAccessor dataAccessor = Global.Instance.DataAccessor;
            // Replaces the cached client with a fresh copy loaded by its ClientID, so later reads
            // of Client see current data.
            this.client = dataAccessor.LoadClient(this.client.ClientID);
            return this.client;
        }

        /// <summary>
        /// Loads client cards.
        /// </summary>
        /// <returns>
        /// Collection of the client cards.
        /// </returns>
        public IEnumerable<DCard> LoadClientCards()
        {
            if (this.client == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }

            DataAccessor dataAccessor = Global.Instance.DataAccessor;
            // The loaded sequence is copied into a list that GetCardByHash later searches.
            this.cards = new List<DCard>(dataAccessor.LoadClientCards());
            return this.cards;
        }

        /// <summary>
        /// Finds card in exist collection.
        /// </summary>
        /// <param name="cardHash">
        /// Card key hash.
        /// </param>
        /// <returns>
        /// If item was found - found card; else - null.
        /// </returns>
        public DCard GetCardByHash(int cardHash)
        {
            if (this.cards == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }

            // Linear search in load order that compares the hash of each CardID with the argument.
            // The first match wins, so two IDs sharing a hash resolve to the earlier card, and no
            // match returns null.
            foreach (DCard item in this.cards)
            {
                if (item.CardID.GetHashCode() == cardHash)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads client forms.
        /// </summary>
        /// <returns>
        /// Collection of the client forms.
        /// </returns>
        public IEnumerable<ClientForm> LoadClientForms()
        {
            if (this.client == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }

            DataAccessor dataAccessor = Global.Instance.DataAccessor;
            // Forms are requested for the SAreaId setting, not by the current client's id.
            this.clientForms = new List<ClientForm>(dataAccessor.LoadClientForms(SAreaId));
            return this.clientForms;
        }

        /// <summary>
        /// Finds client form in exist collection.
        /// </summary>
        /// <param name="hash">
        /// Client form key hash.
        /// </param>
        /// <returns>
        /// If item was found - found client form; else - null.
        /// </returns>
        public ClientForm GetClientFormByHash(int hash)
        {
            if (this.clientForms == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.LoginForm);
            }

            // Same first-match hash search as GetCardByHash, run over the list cached by
            // LoadClientForms.
            foreach (ClientForm item in this.clientForms)
            {
                if (item.ClientFormID.GetHashCode() == hash)
                {
                    return item;
                }
            }

            return null;
        }
        // --------------------------------------------------------------------

        #endregion // Public methods
    } // StateController
}
