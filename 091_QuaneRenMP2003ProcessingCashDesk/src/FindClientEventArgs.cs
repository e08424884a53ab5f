using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    /// <summary>
    /// Carries the client that was picked, which may be null if the constructor was given null.
    /// </summary>
    public class FindClientEventArgs : EventArgs
    {
        private Client selectedClient;

        public FindClientEventArgs(Client selectedClient)
        {
            this.selectedClient = selectedClient;
        }

        public Client SelectedClient
        {
            get { return selectedClient; }
        }
    
    }
}
