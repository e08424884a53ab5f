/*
 * Serializable exception raised by business logic code, for example when a requested operation
 * matches no implementing type or several.
 */
using System;
// дня сериализации ислючения
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.MobileDataServer.Proxy {

	/// <summary>
	///	Исключение при работе бизнес-логики.
	/// </summary>
    [Serializable()]
	public class BusinessLogicException : Exception {
        /// <summary>
        /// Needed alongside the Serializable attribute so the exception can be rebuilt from
        /// serialized data.
        /// </summary>
        public BusinessLogicException(SerializationInfo si, StreamingContext ctx)
            : base (si,ctx) { }

	    public BusinessLogicException()
	    {
	    }

	    public BusinessLogicException(string message) : base(message)
	    {
	    }

        public BusinessLogicException(string message,Exception innerException) : base(message,innerException)
        {
        }
	}
}
