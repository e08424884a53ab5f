/*
 * Exception type with the standard constructors, including the protected serialization constructor
 * used when an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;


namespace QuaneRen.Globals
{
	[Serializable()]
	public class TemplateException : Exception 
	{
		public TemplateException() : base(){}
		public TemplateException(string message) : base(message){}
		public TemplateException(string message, Exception inner) : base(message, inner){}
        protected TemplateException(SerializationInfo info, StreamingContext context) : base(info, context){}
    }
}
