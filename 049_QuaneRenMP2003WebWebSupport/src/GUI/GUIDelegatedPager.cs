/*
 * Pager whose BindData calls a supplied callback before the base binding. Initialze must run
 * before any bind, because calling an unset callback throws.
 */
using System.Web.UI.WebControls;
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.GUI
{
	public delegate void BindHandler();

	public class GUIDelegatedPager<T> : GUIPager<T>
	{
		BindHandler bindHandler;

		public GUIDelegatedPager() : base()
		{}

		public void Initialze(BindHandler eBindHandler)
		{
			bindHandler = eBindHandler;
		}

		protected override void BindData()
		{
			bindHandler();
			base.BindData();
		}
	}
}
