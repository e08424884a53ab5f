/*
 * Declares a sync exception derived from MPException and a blocked variant derived from it, so
 * handlers catching MPSyncException also catch MPSyncBlockedException. Both types pass all four
 * constructors straight to their base, including the serialization constructor used to rebuild
 * them after deserialization.
 */
using System;
using System.Runtime.Serialization;


namespace QuaneRen.MP2003.Globals
{
    [Serializable]
	public class MPSyncException : MPException
	{
        public MPSyncException(SerializationInfo si, StreamingContext ctx): base(si,ctx)
        {
        }

        public MPSyncException():base()
		{
		}

		public MPSyncException(string message):base(message)
		{
		}
		
		public MPSyncException(string message, Exception innerException):base(message,innerException)
		{
		}
    }

    [Serializable]
    public class MPSyncBlockedException : MPSyncException
    {
        public MPSyncBlockedException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx) { }

        public MPSyncBlockedException()
            : base()
        {}

        public MPSyncBlockedException(string message)
            : base(message)
        {}

        public MPSyncBlockedException(string message, Exception innerException)
            : base(message, innerException)
        {}
    }
}
