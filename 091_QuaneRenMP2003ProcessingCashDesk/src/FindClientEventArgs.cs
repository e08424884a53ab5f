/*
 * Event data for a client chosen in a search. The constructor stores the Client object as given,
 * and the read-only SelectedClient property returns it without checking for null.
 */
using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    public class FindClientEventArgs : EventArgs
    {
        private MP2003.Entities.Client selectedClient;

        public FindClientEventArgs(MP2003.Entities.Client selectedClient)
        {
            this.selectedClient = selectedClient;
        }

        public MP2003.Entities.Client SelectedClient
        {
            get { return selectedClient; }
        }
    
    }
}
