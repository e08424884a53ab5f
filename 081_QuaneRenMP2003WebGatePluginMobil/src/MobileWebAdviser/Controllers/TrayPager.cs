/*
 * Pages groups and articles as one mixed list on top of Pager<object>, with all groups placed
 * before all articles. CurrentGroups and CurrentArticles split the current page back apart by
 * type. BindData has the Tray form bind its controls before the base binding runs, so
 * InitializeForm must have set the form before BindData is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using QuaneRen.MP2003.Web.WebSupport.GUI;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
	class TrayPager : Pager<object>
	{
		public TrayPager()
		{
		}
		
		public void Initialize(List<Group> groups, List<Article> articles)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");
			if (articles == null)
				throw new ArgumentNullException("articles");
			
			// Capacity is the sum of both counts, since every group and article is copied in once.
			List<object> objectList = new List<object>(groups.Count + articles.Count);

			foreach (Group g in groups)
			{
				objectList.Add(g);
			}
			
			foreach (Article a in articles)
			{
				objectList.Add(a);
			}
			
			Initialize(objectList);
		}

		public void InitializeForm(Tray destinationForm)
		{
			if (destinationForm == null)
				throw new ArgumentNullException("destinationForm");
			
			trayForm = destinationForm;
		}

		/// <summary>
		/// Filters the current page with an as cast, so a page holding only articles yields an
		/// empty list.
		/// </summary>
		public List<Group> CurrentGroups
		{
			get
			{
				List<Group> list = new List<Group>();
				
				foreach (object o in CurrentPageList)
				{
					Group g = o as Group;
					
					if (g != null)
						list.Add(g);
				}
				
				return list;
			}
		}

		public List<Article> CurrentArticles
		{
			get
			{
				List<Article> list = new List<Article>();
				
				foreach (object o in CurrentPageList)
				{
					Article a = o as Article;
					
					if (a != null)
						list.Add(a);
				}
				
				return list;
			}
		}
		
		protected override void BindData()
		{
			trayForm.BindControls();
			base.BindData();
		}
		
		private Tray trayForm;
	}
}
