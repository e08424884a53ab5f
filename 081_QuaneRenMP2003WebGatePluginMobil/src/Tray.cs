/*
 * Renders the tray page for browsing the group tree: a breadcrumb track, the current page of
 * subgroups and articles, and a pager. Page_Load makes sure a sales area is chosen and has
 * TrayController reload its pager data. It then lets the pager bind against this page, adds a
 * PagerControl whose Refresh callback redirects back here, and data-binds the page. Every
 * navigation action changes TrayController's state and redirects to the tray URL, so the page is
 * rebuilt from that state on a fresh request.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.GUI;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser
{
	public class Tray : System.Web.UI.Page
	{
		//**************Данные для связывания формы********************
		//***********Навигация по группам*******
		//дорожка навигации
		protected System.Web.UI.WebControls.Panel trackPanel;

		//***********Навигация по странице******
		protected System.Web.UI.WebControls.Panel pagerPanel;

		//***********Отображение найденных групп и товаров**************
		protected System.Web.UI.WebControls.Panel panelBuffer;

		//***********Отображение корзины и сообщения*********
		protected System.Web.UI.WebControls.MultiView multiView;
		protected System.Web.UI.WebControls.View viewMain;


		//***********************Загрузка по требованию*******************
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Выбор торговой точки
			if (SessionSingleton<SelectSalesAreaController>.Instance.SalesArea == null)
				SessionSingleton<SelectSalesAreaController>.Instance.SelectSalesArea(UrlHelper.TrayForm);

			//определяем какие группы текущего уровня вообще существуют
			SessionSingleton<TrayController>.Instance.UpdatePager();

			//инициализация навигации по форме
			SessionSingleton<TrayController>.Instance.Pager.InitializeForm(this);
			SessionSingleton<TrayController>.Instance.Pager.Bind();
	
			PagerControl pager = (PagerControl)LoadControl(UrlHelper.PagerControlPath);
			// Refresh is handed to the pager as its BindHandler, so pager actions lead back to a
			// full reload of this page.
			pager.Initialize(SessionSingleton<TrayController>.Instance.Pager, new BindHandler(Refresh));
			pagerPanel.Controls.Add(pager);

			// Runs last, after the pager has been bound and added, so binding expressions see the
			// state updated above.
			this.DataBind();
		}

		//***************************Свойства*******************

		//*************Для навигации******************
		public string CurrentGroupName
		{
			get
			{
				// A null current group is the root level.
				if (SessionSingleton<TrayController>.Instance.CurrentGroup == null)
					return "Корневая гнруппа";
				return SessionSingleton<TrayController>.Instance.CurrentGroup.Name;
			}
		}


		public string LevelUpImageUrl
		{
			get
			{
				// At the root the disabled icon is shown, matching LevelUpButtonEnabled being
				// false.
				if (SessionSingleton<TrayController>.Instance.CurrentGroup == null)
					return "~/Images/Undo16_16_Dis.bmp";
				return "~/Images/Undo16_16.bmp";
			}
		}


		public bool LevelUpButtonEnabled
		{
			get
			{
				return SessionSingleton<TrayController>.Instance.CurrentGroup != null;
			}
		}



		//****************Навигация**********************
		protected void levelUpButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The guard is needed because SetPreviousLevelGroups reads IsRootGroup on the current
			// group and so requires it to be non-null.
			if (LevelUpButtonEnabled)
			{
				SessionSingleton<TrayController>.Instance.SetPreviousLevelGroups();
				ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
			}
		}



		/// <summary>
		/// Reloads the whole page by redirect rather than rebinding controls in place.
		/// </summary>
		public void Refresh()
		{
			ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
		}

		/// <summary>
		/// Clears viewMain and adds the pager's current groups first, then its current articles,
		/// and finally rebuilds the track.
		/// </summary>
		public void BindControls()
		{
			//вывод групп на форму
			viewMain.Controls.Clear();

			//вывод групп на страницу
			List<Group> groups = SessionSingleton<TrayController>.Instance.Pager.CurrentGroups;
			GroupControl groupControl;
			foreach (Group group in groups)
			{
				groupControl = (GroupControl)LoadControl(UrlHelper.GroupControl);

				//связывание с данными
				groupControl.SetGroup(group);
				viewMain.Controls.Add(groupControl);
			}

			//вывод найденных товаров, соответствующих описанию, полученному в свойстве.
			List<Article> articles = SessionSingleton<TrayController>.Instance.Pager.CurrentArticles;
			StockArticlePackControl articleControl; 
			foreach (Article article in articles)
			{
				articleControl = (StockArticlePackControl)LoadControl(UrlHelper.StockArticlePackControl);

				//связывание с данными
				articleControl.SetArticle(article);
				
				viewMain.Controls.Add(articleControl);
			}

			//вывод дорожки навигации
			SetTrack();
		}


		private void SetTrack()
		{
			trackPanel.Controls.Clear();
			List<Group> track = SessionSingleton<TrayController>.Instance.Track; 
			// The root entry gets a click handler only when there is a track to climb back from;
			// at the root level it is inert.
			AddTrackItem(null, track.Count > 0);
			for (int index = 0; index < track.Count; index++)
			{
				// Every entry but the last gets a handler. For example, track [A, B] renders as
				// root > A > B, where root and A are clickable and B is not.
				AddTrackItem(track[index], index < (track.Count - 1));
			}
		}


		// добавляется ещё одна группа в трек
		private void AddTrackItem(Group group, bool enabled)
		{
			//здесь ссылочка на текущую группу
			LinkButton linkButton = new LinkButton();

			//для корневой группы:
			string groupID, name;
			if (group != null)
			{
				groupID = group.GroupID.ToString();
				name = group.Name;
				// The separator is added only before non-root entries, so the trail starts with
				// the root link.
				trackPanel.Controls.Add(new LiteralControl(" > "));
			}
			else
			{
				groupID = "RootGrouId";
				name = "Корневая группа";
			}

			//для группы
			linkButton.ID = groupID;
			linkButton.Text = name;
			//стили текста
			linkButton.ForeColor = Color.FromName("#0072BC");//0072BC
			linkButton.Font.Size = 10;
			linkButton.Font.Underline = false;

			//навигация для группы
			if (enabled)
			{
				linkButton.Click += delegate(object sender, EventArgs e)
				{
					// The captured group is null for the root entry, which sets the root level.
					SessionSingleton<TrayController>.Instance.SetGroupToShow(group);
					ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
				};
			}

			//добавление в дорожку навигации
			trackPanel.Controls.Add(linkButton);
		}

	}
}
