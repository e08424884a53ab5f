/*
 * Request addressed to the back office; it adds nothing to RequestBase and only passes the three
 * identifiers on to its constructor.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Request к BackOffice
    /// </summary>
    [Serializable]
    public class BackRequest : RequestBase
    {
        public BackRequest(int sareaID, int systemID, int requestID)
            : base(sareaID, systemID, requestID)
        {

        }
    }
}
