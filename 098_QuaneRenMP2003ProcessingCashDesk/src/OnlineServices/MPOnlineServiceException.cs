/*
 * Exception type for failures of the online services; RefundRecOnlineService wraps connection,
 * timeout and remote errors in it. The SerializationInfo constructor lets instances be rebuilt
 * when they are deserialized, for instance across a remoting boundary.
 */
using System;
using System.Runtime.Serialization;


namespace QuaneRen.MP2003.ProcessingCashDesk.OnlineServices
{
    public class MPOnlineServiceException : QuaneRen.MP2003.Globals.MPException
    {
        #region Overrides

        public MPOnlineServiceException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }

        #endregion

        #region Ctors

        public MPOnlineServiceException()
        {

        }

        public MPOnlineServiceException(string message)
            : base(message)
        {
        }

        public MPOnlineServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion
    }

}
