/*
 * Page base whose Page_Load first passes the request to the session's T page controller, which
 * tracks moves between site areas, and then runs the subclass's ProceedPageLoading.
 */
using System;
using System.Web;
using System.Web.UI;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.Web.WebSupport.PageController
{
	public abstract class BasePage<T> : Page
		where T : CommonPageController<T>, new()
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			T commonPageController = SessionSingleton<T>.Instance;
			
			commonPageController.HandlePageRequest(Request);
			
			ProceedPageLoading(sender, e);
		}

		protected abstract void ProceedPageLoading(object sender, EventArgs e);
	}
}
