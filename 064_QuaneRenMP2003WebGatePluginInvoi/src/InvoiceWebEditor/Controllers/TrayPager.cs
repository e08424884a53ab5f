/*
 * Pages a single list of groups followed by articles for the Tray form and splits the current page
 * back into the two kinds. Initialize must run before paging; InitializeForm must run before
 * binding, since BindData has the form rebuild its controls.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
	using System;
	using System.Collections.Generic;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls;

	using QuaneRen.MP2003.Web.WebSupport.Common;
	using QuaneRen.MP2003.Web.WebSupport.GUI;

	class TrayPager : Pager<object>
	{
		private Tray trayForm;

		public TrayPager() { }

		public void Initialize(List<Group> groups, List<ArticleBase> articleBases)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");

			if (articleBases == null)
				throw new ArgumentNullException("articlesKeys");

			// Groups go first, so with three groups, five articles and a page of four, page one
			// holds three groups and one article and page two four articles.
			List<object> collection = new List<object>(groups.Count + articleBases.Count);

			foreach (Group group in groups)
				collection.Add(group);

			foreach (ArticleBase articleBase in articleBases)
				collection.Add(articleBase);

			base.Initialize(collection);
		}

		public void InitializeForm(Tray eTrayForm)
		{
			if (eTrayForm == null)
				throw new ArgumentNullException("eTrayForm");

			trayForm = eTrayForm;
		}

		/// <summary>
		/// Коллекция групп, соотвествующая текущей странице списка
		/// </summary>
		public List<Group> CurrentGroups
		{
			get
			{
				List<Group> groups = new List<Group>();

				Group group;
				foreach (object o in this.CurrentPageList)
				{
					// The as cast filters by type, so each property returns only its kind, in page
					// order.
					group = o as Group;

					if (group != null)
						groups.Add(group);
				}

				return groups;
			}
		}
		/// <summary>
		/// Коллекция карточек, соотвествующая текущей странице списка
		/// </summary>
		public List<ArticleBase> CurrentArticleBases
		{
			get
			{
				List<ArticleBase> articles = new List<ArticleBase>();

				ArticleBase article;
				foreach (object o in this.CurrentPageList)
				{
					article = o as ArticleBase;

					if (article != null)
						articles.Add(article);
				}

				return articles;
			}
		}

		protected override void BindData()
		{
			// Calls the form first, then the base class binding.
			trayForm.BindControls();

			base.BindData();
		}
	}
}
