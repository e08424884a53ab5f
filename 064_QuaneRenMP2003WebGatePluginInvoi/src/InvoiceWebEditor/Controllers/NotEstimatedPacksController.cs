namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.UI;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls;

	using QuaneRen.MP2003.Web.WebSupport.Common;
	using QuaneRen.MP2003.Web.WebSupport.GUI;

	/// <summary>
	/// Предоставляет доступ к данным из формы не оцененных пакетов
	/// </summary>
	class NotEstimatedPacksController : SessionSingleton<NotEstimatedPacksController>
	{
		/// <summary>
		/// Null until ShowNotEstimatedItems is called, so the getter can return null before that.
		/// </summary>
		private Dictionary<CapturedArticlePack, string> notEstimatedPacks;

		/// <summary>
		/// Инициализирует новый экземпляр класса NotEstimatedPacksController
		/// </summary>
		public NotEstimatedPacksController()
		{
		}

		/// <summary>
		/// Возвращает список не оцененных пакетов
		/// </summary>
		public Dictionary<CapturedArticlePack, string> NotEstimatedPacks
		{
			get { return notEstimatedPacks; }
		}

		public void ShowNotEstimatedItems(Dictionary<CapturedArticlePack, string> eNotEstimatedPacks)
		{
			if(eNotEstimatedPacks == null)
				throw new ArgumentNullException("eNotEstimatedPacks");

			// The caller's dictionary is kept by reference and then the user is sent to the form
			// that displays it.
			notEstimatedPacks = eNotEstimatedPacks;

			ApplicationGlobal.Instance.Redirect(UrlHelper.NotEstimatedPacks);
		}
	}
}
