/*
 * Holds one answer of a filled client form. The form item id and its value are given at
 * construction, while the shop area, system and result ids stay 0 until
 * ClientFormResult.AddResultItem copies them from the parent. The item id cannot change
 * afterwards; the value and the parent key can.
 */
using System;


namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class ClientFormResultItems
    {
        private int sareaID;

        private int systemID;

        private int clientFormResultID;

        private int clientFormItemID;

        private string clientFormItemValue;

        public ClientFormResultItems(int itemID, string itemValue)
        {
            clientFormItemID = itemID;
            clientFormItemValue = itemValue;
        } 

        #region Properties
        public int SAreaID
        {
            get { return this.sareaID; }
            set { this.sareaID = value; }
        }

        public int SystemID
        {
            get { return this.systemID; }
            set { this.systemID = value; }
        }

        public int ClientFormResultID
        {
            get { return this.clientFormResultID; }
            set { this.clientFormResultID = value; }
        }

        public int ClientFormItemID
        {
            get { return this.clientFormItemID; }
        }

        public string ClientFormItemValue
        {
            get { return this.clientFormItemValue; }
            set { this.clientFormItemValue = value; }
        }
        #endregion
    }
}
