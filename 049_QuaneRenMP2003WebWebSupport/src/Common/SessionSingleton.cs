using System;
using System.Web;
using System.Web.SessionState;

namespace QuaneRen.MP2003.Web.WebSupport.Common
{
	/// <summary>
	/// Represents base class for singleton pattern implementation. Use derived class: "MemberName" instead of 
	/// "SessionSingleton.MemberName".
	/// </summary>
	/// <typeparam name="T">Class that will be used as singleton.</typeparam>
	/// Usage: public class DerivedClass : SessionSingleton<DerivedClass> { ... }
	public class SessionSingleton<T> where T : SessionSingleton<T>, new()
	{
		protected SessionSingleton()
		{
		}

		/// <summary>
		/// Retrieves the singleton reference - the only instance of the exemplar class.
		/// </summary>
		public static T Instance
		{
			get
			{
				// Storage and lookup live in SessionSingletonBase, so both members here share its
				// instance and session key.
				return SessionSingletonBase<T>.Instance;
			}
		}

		/// <summary>
		/// Retrieves the singleton reference - the only instance of the exemplar class.
		/// </summary>
		/// <param name="session">Session from whitch we get the singleton instance.</param>
		[Obsolete("Do not use it!")]
		public static T GetInstance(HttpSessionState session)
		{
			// The session argument is ignored; the instance always comes from the current
			// request's session.
			HttpSessionState instance = HttpContext.Current.Session;
			T result = (T)instance[SessionMemberName];
			// The first access in a session creates the instance and stores it under
			// SessionMemberName.
			if (result == null)
			{
				result = new T();
				instance[SessionMemberName] = result;
			}
			return result;
		}

		/// <summary>
		/// Store the singleton object to the session member with that name.
		/// </summary>
		protected static string SessionMemberName
		{
			get
			{
				return SessionSingletonBase<T>.SessionMemberName;
			}
		}
	}
}
