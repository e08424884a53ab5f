/*
 * Collects one filled-in client form as a header, keyed by shop area, system and result id, plus a
 * list of answer items. AddResultItem stamps those three identifiers onto each item before storing
 * it, so every stored item carries its parent's key. AddRangeResultItem sends each element through
 * the same call.
 */
using System;
using System.Collections.Generic;


namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class ClientFormResult
    {
        private int sareaID;

        private int systemID;

        private int clientFormResultID;

        private int clientFormID;

        private DateTime fillTime;

        private int? clientID;

        /// <summary>
        /// Items can only be added through the Add methods; ResultItems returns a copy of this
        /// list.
        /// </summary>
        private List<ClientFormResultItems> resultItems = new List<ClientFormResultItems>();

        public ClientFormResult(int sareaID, int systemID, int clientFormResultID)
        {
            this.sareaID = sareaID;
            this.systemID = systemID;
            this.clientFormResultID = clientFormResultID;
        }

        #region Properties
        public int SAreaID
        {
            get { return this.sareaID; }
        }

        public int SystemID
        {
            get { return this.systemID; }
        }

        public int ClientFormResultID
        {
            get { return this.clientFormResultID; }
        }

        public int ClientFormID
        {
            get { return this.clientFormID; }
            set { this.clientFormID = value; }
        }

        public int ItemsCount
        {
            get { return this.resultItems.Count; }
        }

        public DateTime FillTime
        {
            get { return fillTime; }
            set { fillTime = value; }
        }

        /// <summary>
        /// Nullable, so a result can exist with no client linked.
        /// </summary>
        public int? ClientID
        {
            get { return this.clientID; }
            set { this.clientID = value; }
        }

        public ClientFormResultItems[] ResultItems
        {
            // ToArray copies the list, so changing the returned array does not add or remove items
            // here; the item objects themselves are shared.
            get { return this.resultItems.ToArray(); }
        }
        #endregion

        #region public methods

        public void AddResultItem(ClientFormResultItems resultItem)
        {
            // The passed item is changed in place, overwriting any key it already had; a null item
            // throws NullReferenceException here.
            resultItem.SAreaID = this.SAreaID;
            resultItem.SystemID = this.SystemID;
            resultItem.ClientFormResultID = this.ClientFormResultID;
            this.resultItems.Add(resultItem);
        }

        public void AddRangeResultItem(IEnumerable<ClientFormResultItems> resultItems)
        {
            foreach (ClientFormResultItems item in resultItems)
            {
                this.AddResultItem(item);
            }
        }
        #endregion
    }
}
