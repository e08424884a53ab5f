/*
 * Lists the groups and articles of the session's current group with a pager and a breadcrumb, all
 * driven by the session's TrayController. Page_Load first makes sure a sales area is chosen,
 * refreshes the controller's pager, registers this form with it and binds it; the pager's BindData
 * then calls BindControls, which fills the item panel and the breadcrumb. Navigation, by level-up
 * button, breadcrumb link or page change, updates the controller and redirects back to this form.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections.Generic;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;

	using QuaneRen.MP2003.Web.WebSupport.Common;
	using QuaneRen.MP2003.Web.WebSupport.GUI;

	/// <summary>
	/// Предоставляет отображение элементов Группа и Карточка, отнесенных к текущей ТГ
	/// </summary>
	public class Tray : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel trackPanel;
		protected System.Web.UI.WebControls.Panel pagerPanel;
		protected System.Web.UI.WebControls.Panel ItemsPanel;

		/// <summary>
		/// Обработчик события Load страницы
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without a sales area the user is sent to choose one, with this form as the page to
			// return to.
			if (SessionSingleton<SelectSalesAreaController>.Instance.SalesArea == null)
				SessionSingleton<SelectSalesAreaController>.Instance.SelectSalesArea(UrlHelper.TrayForm);

			SessionSingleton<TrayController>.Instance.UpdatePager();

			// InitializeForm must come before Bind, since the pager's BindData calls BindControls
			// on this form.
			SessionSingleton<TrayController>.Instance.Pager.InitializeForm(this);
			SessionSingleton<TrayController>.Instance.Pager.Bind();
			PagerControl pager = (PagerControl)LoadControl(UrlHelper.PagerControlPath);
			// Refresh is the pager control's callback; it redirects to this form instead of
			// redrawing in place.
			pager.Initialize(SessionSingleton<TrayController>.Instance.Pager, new BindHandler(Refresh));
			this.pagerPanel.Controls.Add(pager);

			this.DataBind();
		}

		/// <summary>
		///	Возвращает наименование текущей группы
		/// </summary>
		public string CurrentGroupName
		{
			get
			{
				// A null current group means the root level.
				if (SessionSingleton<TrayController>.Instance.CurrentGroup == null)
					return "Корневая гнруппа";

				return SessionSingleton<TrayController>.Instance.CurrentGroup.Name;
			}
		}
		/// <summary>
		/// Возвращает URL картинки кнопки перехода на предыдущий уровень групп
		/// </summary>
		public string LevelUpImageUrl
		{
			get
			{
				if (SessionSingleton<TrayController>.Instance.CurrentGroup == null)
					return "~/Images/Undo16_16_Dis.bmp";

				return "~/Images/Undo16_16.bmp";
			}
		}
		/// <summary>
		/// Возвращает доступность кнопки перехода на предыдущий уровень групп
		/// </summary>
		public bool LevelUpButtonEnabled
		{
			get
			{
				return SessionSingleton<TrayController>.Instance.CurrentGroup != null;
			}
		}

		/// <summary>
		/// Обработчик собтия Click кнопки перехода на предыдущий уровень групп
		/// </summary>
		protected void levelUpButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Checked again on the server so a click at the root level does nothing.
			if (LevelUpButtonEnabled)
			{
				SessionSingleton<TrayController>.Instance.SetPreviousLevelGroups();
				ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
			}
		}

		/// <summary>
		/// Обновляет форму
		/// </summary>
		public void Refresh()
		{
			ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
		}

		/// <summary>
		/// Создает и добавляет элементы управления, 
		/// соответствующие текущим группам и карточкам
		/// </summary>
		public void BindControls()
		{
			this.ItemsPanel.Controls.Clear();

			List<Group> currentGroups = SessionSingleton<TrayController>.Instance.Pager.CurrentGroups;

			foreach (Group group in currentGroups)
			{
				GroupControl groupControl = (GroupControl)LoadControl(UrlHelper.GroupControl);
				groupControl.SetGroup(group);
				this.ItemsPanel.Controls.Add(groupControl);
			}

			// Articles come from the controller's GetExtendedArticleBases, not from the pager's
			// CurrentArticleBases.
			List<ExtendedArticleBase> articleBases = SessionSingleton<TrayController>.Instance.GetExtendedArticleBases();

			foreach (ExtendedArticleBase articleBase in articleBases)
			{
				// An article with several packs gets an article control; otherwise its default
				// pack is shown directly as a pack control.
				if (articleBase.HasSeveralPacks)
				{
					ArticleBaseControl articleControl = (ArticleBaseControl)LoadControl(UrlHelper.ArticleBaseControl);

					articleControl.ArticleBase = articleBase;

					this.ItemsPanel.Controls.Add(articleControl);
					continue;
				}
				else
				{
					StockArticlePackControl packControl = (StockArticlePackControl)LoadControl(UrlHelper.StockArticlePackControl);

					packControl.SetPack(articleBase.DefaultPack);

					this.ItemsPanel.Controls.Add(packControl);
					continue;
				}
			}

			this.SetTrack();
		}
		/// <summary>
		/// Создает и добавляет элементы управления, 
		/// соответствующие текущему треку
		/// </summary>
		private void SetTrack()
		{
			this.trackPanel.Controls.Clear();

			List<Group> track = SessionSingleton<TrayController>.Instance.Track;

			// перестраиваем трек
			this.AddTrackItem(null, track.Count > 0);

			for (int i = 0; i < track.Count; i++)
				this.AddTrackItem(track[i], i < track.Count - 1);
		}
		/// <summary>
		/// Создает и добавляет элемент трека
		/// </summary>
		private void AddTrackItem(Group group, bool enabled)
		{
			LinkButton link = new LinkButton();
			string pk;
			string name;

			// если группа не нулевая
			if (group != null)
			{
				// Using the first primary key part as the ID keeps a group's link ID the same
				// across requests, so its Click can be raised on postback.
				pk = group.PrimaryKey[0];
				name = group.Name;

				// добавляем разделитель
				this.trackPanel.Controls.Add(new LiteralControl(" > "));
			}
			else
			{
				pk = "RootGrouId";
				name = "Корневая группа";
			}

			link.ID = pk;
			link.Text = name;
			link.ForeColor = Color.FromName("#0072BC");
			link.Font.Size = 10;
			link.Font.Underline = false;

			if(enabled)
				link.Click += 
					delegate(object sender, EventArgs e)
					{
						SessionSingleton<TrayController>.Instance.SetGroupToShow(group);
						ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
					};

			this.trackPanel.Controls.Add(link);
		}
	}
}
