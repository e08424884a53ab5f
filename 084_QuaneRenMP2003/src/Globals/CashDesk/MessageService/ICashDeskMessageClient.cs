using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// A message client of the cash desk subsystems, found by MessageSubsystems in the DLLs of the
    /// application folder.
    /// </summary>
    public interface ICashDeskMessageClient
    {
        string ClientName { get; }

        Guid ClientId { get; }

        /// <summary>
        /// Input subsystem name and the description of its message preprocessor.
        /// </summary>
        Dictionary<string, string> InputSubsystemsInfo { get; }

        ICashDeskMessageClientParamLoader ParametersLoader { get; set; }

        /// <summary>
        /// Only active clients are started by the message center.
        /// </summary>
        bool IsActive { get; }

        void Start(ICashDeskMessage[] cashDeskMessageSubsystems);

        void Stop();
    }
}
