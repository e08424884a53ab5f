/*
 * Serializable holder for one stored value: the client id, form id and form item id together
 * identify which value string it is. All members are plain get/set properties with no checks.
 */
using System;


namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class ClientFormProperty
    {
        private int clientID;

        private int clientFormID;

        private int clientFormItemID;

        private string clientPropertyValue;

        public ClientFormProperty()
        {
 
        }

        public int ClientID
        {
            get { return this.clientID; }
            set { this.clientID = value; }
        }

        public int ClientFormID
        {
            get { return this.clientFormID; }
            set { this.clientFormID = value; }
        }

        public int ClientFormItemID
        {
            get { return this.clientFormItemID; }
            set { this.clientFormItemID = value; }
        }

        public string ClientPropertyValue
        {
            get { return this.clientPropertyValue; }
            set { this.clientPropertyValue = value; }
        }
    }
}
