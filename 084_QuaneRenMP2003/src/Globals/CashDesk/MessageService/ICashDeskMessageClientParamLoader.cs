using System;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// Loads the parameters of the message clients; the message center hands one to every client.
    /// </summary>
    public interface ICashDeskMessageClientParamLoader
    {
        /// <summary>
        /// The active messages configured for the client in the subsystem.
        /// </summary>
        CashDeskMessageClientParam[] LoadParameters(Guid clientId, string subsystemName);
    }
}
