/*
 * Declares DocumentException, an MPException subtype whose constructors pass an optional message
 * and inner exception to the base.
 */
using System;

namespace QuaneRen.MP2003.Globals {
	public class DocumentException : MPException {
		public DocumentException() { }
		public DocumentException(string msg) : base( msg ) { }
		public DocumentException(string msg, Exception inner) : base(msg, inner) { }
	}
}
