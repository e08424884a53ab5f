/*
 * Gives the application's HttpApplication subclass a base in which every application,
 * request-pipeline and session handler is a protected virtual method with an empty body. A derived
 * class overrides only the handlers it needs, and any handler it leaves alone does nothing.
 */
using System;
using System.Web;

namespace QuaneRen.MP2003.Web.WebSupport.Common
{
	public class GlobalBase : System.Web.HttpApplication
	{
		#region

		public GlobalBase()
		{}

		/// <summary>
		/// Each body here is empty, so an override loses nothing by not calling base. The override
		/// must keep the method's name and signature, because the derived class inherits the
		/// handler under that name.
		/// </summary>
		protected virtual void Application_Init(object sender, EventArgs e)
		{}
		protected virtual void Application_Disposed(object sender, EventArgs e)
		{}
		protected virtual void Application_Error(object sender, EventArgs e)
		{}
		protected virtual void Application_Start(object sender, EventArgs e)
		{}
		protected virtual void Application_End(object sender, EventArgs e)
		{}
		protected virtual void Application_BeginRequest(object sender, EventArgs e)
		{}
		protected virtual void Application_EndRequest(object sender, EventArgs e)
		{}
		protected virtual void Application_PreRequestHandlerExecute(object sender, EventArgs e)
		{}
		protected virtual void Application_PostRequestHandlerExecute(object sender, EventArgs e)
		{}
		protected virtual void Application_PreSendRequestHeaders(object sender, EventArgs e)
		{}
		protected virtual void Application_PreSendContent(object sender, EventArgs e)
		{}
		protected virtual void Application_AcquireRequestState(object sender, EventArgs e)
		{}
		protected virtual void Application_ReleaseRequestState(object sender, EventArgs e)
		{}
		protected virtual void Application_ResolveRequestCache(object sender, EventArgs e)
		{}
		protected virtual void Application_UpdateRequestCache(object sender, EventArgs e)
		{}
		protected virtual void Application_AuthenticateRequest(object sender, EventArgs e)
		{}
		protected virtual void Application_AuthorizeRequest(object sender, EventArgs e)
		{}

		protected virtual void Session_Start(Object sender, EventArgs e) 
		{}
		protected virtual void Session_End(Object sender, EventArgs e) 
		{}

		#endregion
	}
}
