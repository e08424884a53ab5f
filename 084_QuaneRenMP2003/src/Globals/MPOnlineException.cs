using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// The serialization constructor below lets the exception be rebuilt when deserialized.
    /// </summary>
    [Serializable]

    public class MPOnlineException : MPException
    {
        public MPOnlineException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        { }

        public MPOnlineException()
            : base()
        {

        }

        public MPOnlineException(string message)
            : base(message)
        {

        }

        public MPOnlineException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
