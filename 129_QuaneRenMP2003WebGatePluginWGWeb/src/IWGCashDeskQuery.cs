using System;
using System.Text;
using System.Collections.Specialized;
using System.Data;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support
{
    /// <summary>
    /// Contract for a pluggable query, which QueryFactory finds by QueryID. Implementations are
    /// disposable and must be initialized before they run.
    /// </summary>
    public interface IWGCashDeskQuery : IDisposable
    {
        /// <summary>
        /// This methode returns query Guid
        /// </summary>
        string QueryID { get; }

        /// <summary>
        /// This methode returns query name which can be show on AdminPanel
        /// </summary>
        string Name { get; }

        /// <summary>
        /// This methode returns description of query
        /// </summary>
        string Description { get; }

        /// <summary>
        /// If this methode returns false then query whill be disabled and will not be run
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Component is inizializate if methode Initialize has already been called
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// If methode returns true then query requires an authenticated session
        /// </summary>
        bool NeedAuthentication { get; }

        /// <summary>
        /// This methode initializes the query
        /// </summary>
        void Iniialize();

        /// <summary>
        /// This method returns status of current query
        /// </summary>
        /// <returns>true if query can't be performed in parallel mode</returns>
        bool IsNeedExclusiveConnection(NameValueCollection queryParams);

        /// <summary>
        /// This methode run query
        /// </summary>
        DataSet ExecuteQuery(NameValueCollection queryParams, DataProvider dataProvider, byte[] body, Encoding encoding);
    }
}
