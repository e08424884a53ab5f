using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.Web.WebSupport.FormControllers
{
	/// <summary>
	/// Session-wide holder for the page a dialog was made for and the fallback page after Ok; only
	/// derived classes set the values.
	/// </summary>
	public class CommonFormController : SessionSingleton<CommonFormController>
	{
		#region Private Members

		/// <summary>
		/// Page the dialog created for.
		/// </summary>
		protected string pageURL = string.Empty;

		/// <summary>
		/// Represents where to redirect to after clicking Ok.
		/// </summary>
		protected string defaultPageURL = string.Empty;

		#endregion

		#region Constructors

		public CommonFormController()
		{
		}

		#endregion

		#region Class Properties

		/// <summary>
		/// Returns the url of page, the dialog was created for.
		/// </summary>
		public string PageURL
		{
			get
			{
				return pageURL;
			}
		}

		/// <summary>
		/// Returns the url of page to redirect after clicking Ok.
		/// </summary>
		public string DefaultPageURL
		{
			get
			{
				return defaultPageURL;
			}
		}

		#endregion


	}
}
