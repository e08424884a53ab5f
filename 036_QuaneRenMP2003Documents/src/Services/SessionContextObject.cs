/*
 * Holds the Session given at construction and exposes it to derived types in this assembly.
 */
namespace QuaneRen.MP2003.Documents.Services
{
	public class SessionContextObject
	{
		private Session session;

		public SessionContextObject(Session session)
		{
			this.session = session;
		}

		internal Session Session
		{
			get {return session;}
		}
	}
}
