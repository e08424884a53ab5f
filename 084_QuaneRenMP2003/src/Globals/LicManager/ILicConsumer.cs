using System.Collections.Generic;

namespace QuaneRen.MP2003.Globals.LicManager
{
    /// <summary>
    /// A plug-in whose work needs licences: the host's licence manager grants or denies them.
    /// </summary>
    public interface ILicConsumer
    {
        /// <summary>
        /// Licence item number and the quantity of it that the consumer needs.
        /// </summary>
        Dictionary<int, int> RequiredLic { get; }

        void DenyAll();

        void AllowAll();
    }
}
