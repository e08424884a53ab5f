/*
 * Keeps the session's chosen sales area and the URL to return to once it is picked.
 * SelectSalesArea stores that URL and opens the selection form; SetCurrentSalesArea later records
 * the choice and redirects to the stored URL, or to the application's default URL if none was
 * stored.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Web;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;

	using QuaneRen.MP2003.Web.WebSupport.Common;

	/// <summary>
	/// Предоставляет информацию о текущей точке реализации (для сессии)
	/// </summary>
	class SelectSalesAreaController : SessionSingleton<SelectSalesAreaController>
	{
		private SalesArea salesArea;
		private string postBackUrl;

		public SelectSalesAreaController()
		{}

		public SalesArea SalesArea
		{
			get { return salesArea; }
		}

		/// <summary>
		/// Возвращает все доступные точки реализации
		/// </summary>
		public List<SalesArea> GetSalesAreas()
		{
			IDataAccess dataAccess = ServicesFactory.Instance.DataAccessor;

			return dataAccess.GetSalesAreas();
		}

		/// <summary>
		/// Устанавливает данную точку реализации
		/// </summary>
		/// <param name="eSalesArea">ТР</param>
		public void SetCurrentSalesArea(SalesArea eSalesArea)
		{
			if (eSalesArea == null)
				throw new ArgumentNullException("salesArea");

			// Switching to a different area empties the basket; the first choice, or picking the
			// same area again, leaves it alone.
			if (salesArea != null && !salesArea.Equals(eSalesArea))
				SessionSingleton<BasketController>.Instance.Clear();

			salesArea = eSalesArea;

			if (this.postBackUrl != null)
				ApplicationGlobal.Instance.Redirect(postBackUrl);
			else
				ApplicationGlobal.Instance.Redirect(ApplicationGlobal.Instance.DefaultUrl);
		}

		/// <summary>
		/// Осуществляет перевод на полученную форму
		/// </summary>
		public void SelectSalesArea(string ePostBackUrl)
		{
			// The URL is never cleared, so later selections also return here until another call
			// replaces it.
			this.postBackUrl = ePostBackUrl;
			ApplicationGlobal.Instance.Redirect(UrlHelper.SelectSalesAreaForm);
		}
	}
}
