namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor
{
	using System;
	using System.Web;
	using System.Web.SessionState;

	using QuaneRen.MP2003.Web.WebSupport.Common;

	/// <summary>
	/// Обработчик приложения
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса Global
		/// </summary>
		public Global()
		{
			// Runs for every HttpApplication instance ASP.NET creates; the IsInitialized check
			// makes the services factory start only once.
			ApplicationGlobal.Initialize(this);
			ApplicationGlobal.Instance.DefaultUrl = UrlHelper.DefaultPage;
			if (!ApplicationLayer.ServicesFactory.IsInitialized)
				ApplicationLayer.ServicesFactory.Initialize();
		}

		/// <summary>
		/// Обработчик события Start приложения.
		/// </summary>
		protected void Application_Start(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Обработчик события End приложения.
		/// </summary>
		protected void Application_End(Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Обработчик события Error приложения.
		/// </summary>
		protected void Application_Error(object sender, EventArgs e)
		{
			// Any unhandled error sends the user to the shared error form with a generic message.
			SessionSingleton<InvoiceWebEditor.Controllers.DialogController>.Instance.ShowErrorForm("Во время выполнения приложения возникла непредвиденая ошибка!");
		}
	}
}
