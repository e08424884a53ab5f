/*
 * Serializable data holder for a client form: its id, display name, sort order, a UseSArea flag,
 * an optional ActiveFrom/ActiveTo pair and a filled flag. It has a parameterless constructor and a
 * public setter on every member. Nothing checks that ActiveFrom comes before ActiveTo or that the
 * order numbers are unique.
 */
using System;


namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class ClientForm
    {
        private int clientFormID;

        private string clientFormName;

        private int orderNumber;

        private bool useSArea;

        private DateTime? activeFrom;

        private DateTime? activeTo;

        private bool isFilled;

        public ClientForm()
        {
 
        }

        public int ClientFormID
        {
            get { return this.clientFormID; }
            set { this.clientFormID = value; }
        }

        public string ClientFormName
        {
            get { return this.clientFormName; }
            set { this.clientFormName = value; }
        }

        public int OrderNumber
        {
            get { return this.orderNumber; }
            set { this.orderNumber = value; }
        }

        public bool UseSArea
        {
            get { return this.useSArea; }
            set { this.useSArea = value; }
        }

        public DateTime? ActiveFrom
        {
            get { return this.activeFrom; }
            set { this.activeFrom = value; }
        }

        public DateTime? ActiveTo
        {
            get { return this.activeTo; }
            set { this.activeTo = value; }
        }

        public bool IsFilled
        {
            get { return this.isFilled; }
            set { this.isFilled = value; }
        }
    }
}
