/*
 * Serializable data holder for one item of a client form, linked to its form by ClientFormID, with
 * its own item id, text, sort order and a required flag. Every member has a public setter, and the
 * class has no logic of its own.
 */
using System;


namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class ClientFormItems
    {
        private int clientFormID;

        private int clientFormItemID;

        private string clientFormItem;

        private int orderNumber;

        private bool isRequired;

        public ClientFormItems()
        {
 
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

        public string ClientFormItem
        {
            get { return this.clientFormItem; }
            set { this.clientFormItem = value; }
        }

        public int OrderNumber
        {
            get { return this.orderNumber; }
            set { this.orderNumber = value; }
        }

        public bool IsRequired
        {
            get { return this.isRequired; }
            set { this.isRequired = value; }
        }
    }
}
