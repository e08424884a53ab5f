/*
 * Keeps one process-wide object that holds the HttpApplication passed to Initialize and a settable
 * default URL, and gives shortcuts to the session, request, path, redirect and transfer of the
 * request being served. Instance stays null until Initialize runs. Each Initialize call replaces
 * the instance with a new one, so a DefaultUrl set before it is lost. Server goes through the
 * stored application, while the request-related members read HttpContext.Current on each call.
 */
using System;
using System.Web.SessionState;
using System.Web;

namespace QuaneRen.MP2003.Web.WebSupport.Common
{
	public class ApplicationGlobal
	{
		/// <summary>
		/// Static, so every request and session shares it; only Initialize assigns it.
		/// </summary>
		protected static ApplicationGlobal instance;

        private HttpApplication application;
        private string defaultUrl = String.Empty;
        
		protected ApplicationGlobal()
		{
		}
				
		public static ApplicationGlobal Instance
		{
			get
			{
                return instance;
			}
		}

        public static void Initialize(HttpApplication eApplication)
        {
            // A fresh object each call, so DefaultUrl starts as an empty string again.
            instance = new ApplicationGlobal();
            instance.application = eApplication;
        }

        public string DefaultUrl
        {
            get
            {
                return defaultUrl;
            }
            set
            {
                defaultUrl = value;
            }
        }

        public HttpApplication Application
        {
            get
            {
                return application;
            }
        }

		/// <summary>
		/// These members read from HttpContext.Current, so they follow the request being served
		/// on the calling thread; outside a request they throw.
		/// </summary>
		public HttpSessionState Session
		{
			get
			{
                CheckContext();
				return HttpContext.Current.Session;
			}
		}

        public HttpContext Context
        {
            get
            {
                return HttpContext.Current;
            }
        }

        public HttpServerUtility Server
        {
            get
            {
                // Uses the application captured at Initialize rather than the current context, so
                // it needs Initialize to have run.
                return application.Server;
            }
        }

        public HttpRequest Request
		{
			get
			{
                CheckContext();
				return HttpContext.Current.Request;
			}
		}

		public string CurrnetPath
		{
			get
			{
                CheckContext();
				return HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath;
			}
		}

        public void Redirect(string url)
        {
            CheckContext();
            // Passing true makes Response.Redirect end the response, so code after this call in
            // the page does not run.
            HttpContext.Current.Response.Redirect(url, true);
        }

        public void Redirect(string url, bool endResponse)
        {
            CheckContext();
            HttpContext.Current.Response.Redirect(url, endResponse);
        }

        public void Transfer(string url)
        {
            // Server.Transfer ends the current page's execution and runs the target page within
            // the same request.
            HttpContext.Current.Server.Transfer(url);
        }

        private void CheckContext()
        {
        }
		
	}
}
