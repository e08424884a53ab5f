/*
 * An exception type with an empty constructor and one taking a message and inner exception;
 * LoginRequiredModuleExecutor logs it and answers with RestaurantServiceInteractionError.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.RestaurantServiceSupport
{
    internal class RestaurantServiceException : Exception
    {
        #region Constructors

        public RestaurantServiceException()
            : base()
        {
        }

        public RestaurantServiceException( string message, Exception innerException )
            : base( message, innerException )
        {
        }
        
        #endregion
    }
}
