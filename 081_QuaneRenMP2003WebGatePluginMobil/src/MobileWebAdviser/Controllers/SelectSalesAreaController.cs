/*
 * Keeps the current sales area and the URL to return to after choosing one. SelectSalesArea stores
 * that URL and sends the user to the selection form; SetCurrentSalesArea then records the choice
 * and redirects to the stored URL, or to the default URL when it is empty.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
	class SelectSalesAreaController : SessionSingleton<SelectSalesAreaController>
	{
		public SelectSalesAreaController()
		{
		}

		public SalesArea SalesArea
		{
			get
			{
				return salesArea;
			}
		}

		/// <summary>
		/// Returns an empty list, not null, when the accessor returns no areas.
		/// </summary>
		public List<SalesArea> GetSalesAreas()
		{
			IDataAccess dataAccessor = SessionSingleton<ServicesFactory>.Instance.DataAccessor;
			List<SalesArea> list = new List<SalesArea>();
			
			SalesArea[] areas = dataAccessor.GetAllSAreas();
			if (areas != null)
				list.AddRange(areas);
			
			return list;
		}
		
		public void SetCurrentSalesArea(SalesArea sarea, string ePostBackUrl)
		{
			if (sarea == null)
				throw new ArgumentNullException("sarea");
			
			// Switching to a different area ID clears the basket; a first choice, with no area
			// stored yet, or picking the same area leaves it as is.
			if (salesArea != null && salesArea.SAreaID != sarea.SAreaID)
				SessionSingleton<BasketController>.Instance.ClearAll();
			
			salesArea = sarea;
			postBackUrl = ePostBackUrl;

			if (!String.IsNullOrEmpty(postBackUrl))
				ApplicationGlobal.Instance.Redirect(postBackUrl);
			else
				ApplicationGlobal.Instance.Redirect(ApplicationGlobal.Instance.DefaultUrl);
		}

		public void SelectSalesArea(string ePostBackUrl)
		{
			postBackUrl = ePostBackUrl;
			ApplicationGlobal.Instance.Redirect(UrlHelper.SelectSalesAreaForm);
		}

		private SalesArea salesArea;
		private string postBackUrl;
	}
}
