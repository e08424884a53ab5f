/*
 * Holds the tray's group-browsing state: the open group, a container built from all groups, and a
 * pager. UpdatePager reloads every group from the data accessor and rebuilds the container. It
 * then gives the pager the subgroups of the open group, or the root groups when none is open, plus
 * that group's articles for the selected sales area. Track and SetPreviousLevelGroups read the
 * container, so UpdatePager must run before them. A null open group stands for the root level
 * throughout.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.Common;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers
{
	internal class TrayController : SessionSingleton<TrayController>
	{
		//группа, подгруппы которой надо показать в форме
		private Group groupToShow;

		/// <summary>
		/// Null until GetGroups first receives a non-null group array; replaced on each such call.
		/// </summary>
		private GroupsContainer container;

		private TrayPager trayPager;
		
		public TrayController()
		{
			trayPager = new TrayPager();
			// Every controller instance gets the same fixed row limit of 15.
			trayPager.MaxRowsCount = 15; //константа
		}


		public Group CurrentGroup
		{
			get
			{
				return groupToShow;
			}
		}


		public List<Group> Track
		{
			get
			{
				// At the root level the track is empty, so the container is not consulted.
				if (groupToShow == null)
					return new List<Group>();
				return container.GetGroupTrack(groupToShow);
			}
		}


		public TrayPager Pager
		{
			get
			{
				return trayPager;
			}
		}


		/// <summary>
		/// Указать группу, подгруппы которой нужно отобразить
		/// </summary>
		/// <param name="group">Отображаемая группа</param>
		public void SetGroupToShow(Group group)
		{
			groupToShow = group;
		}


		/// <summary>
		/// Установить на уровень выше
		/// </summary>
		public void SetPreviousLevelGroups()
		{
			// Needs a non-null open group. A root group steps back to null (the root level); any
			// other group steps to its parent as found in the container.
			if (groupToShow.IsRootGroup)
				groupToShow = null;
			else
				groupToShow = container.GetParentGroup(groupToShow);
		}


		public void UpdatePager()
		{
			// Each call rereads all groups and the articles, so the pager always reflects current
			// data and the current open group.
			trayPager.Initialize(GetGroups(), GetGroupArticles());
		}


		private IDataAccess DataAccessor
		{
			get
			{
				// Fetched from the ServicesFactory instance on every use rather than cached in a
				// field.
				return SessionSingleton<ServicesFactory>.Instance.DataAccessor;
			}
		}

		
		private List<Group> GetGroups()
		{
			Group[] allGroupsArray = DataAccessor.GetAllGroups();
			// With no groups the pager gets an empty list and the previous container is left in
			// place.
			if (allGroupsArray == null)
				return new List<Group>();	// нет групп

			container = new GroupsContainer(allGroupsArray);
			if (groupToShow == null)
				return container.RootGroups;
			return container.GetSubgroups(groupToShow);
		}


		private List<Article> GetGroupArticles()
		{
			List<Article> list = new List<Article>();
			// в корневой гуппе не может быть товаров
			if (groupToShow != null)
			{
				// Articles are filtered by the sales area currently held by
				// SelectSalesAreaController; a null result becomes an empty list.
				Article[] articlesArray = DataAccessor.GetGroupArticles(SessionSingleton<SelectSalesAreaController>.Instance.SalesArea, groupToShow);
				if (articlesArray != null)
					list.AddRange(articlesArray);
			}
			return list;
		}

	}
}
