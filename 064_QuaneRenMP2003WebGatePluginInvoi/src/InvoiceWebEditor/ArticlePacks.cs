/*
 * Shows the stock packs of the article chosen in the session's ArticlePacksController, a page at a
 * time, under a breadcrumb of the group path. Page_Load binds the pager and gives Reflect to a
 * PagerControl as its callback, so each load and each page change rebuild both the pack list and
 * the breadcrumb. The breadcrumb's group links return the user to Tray.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Collections;
	using System.Collections.Generic;

	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls;
	using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers;

	using QuaneRen.MP2003.Web.WebSupport.Common;
	using QuaneRen.MP2003.Web.WebSupport.GUI;

	/// <summary>
	/// Форма, отображающая штук выбранной номенклатуры
	/// </summary>
	public class ArticlePacks : System.Web.UI.Page
	{
		/// <summary>
		/// Filled at run time: trackPanel holds the breadcrumb, pagerPanel the pager control and
		/// ItemsPanel one control per pack.
		/// </summary>
		protected System.Web.UI.WebControls.Panel trackPanel;
		protected System.Web.UI.WebControls.Panel pagerPanel;
		protected System.Web.UI.WebControls.Panel ItemsPanel;

		/// <summary>
		/// Обработчик события Load
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (SessionSingleton<ArticlePacksController>.Instance.ArticleToShow == null)
				ApplicationGlobal.Instance.Redirect(UrlHelper.DefaultPage);

			SessionSingleton<ArticlePacksController>.Instance.UpdatePager();

			SessionSingleton<ArticlePacksController>.Instance.Pager.Bind();
			// The pager control is created on every load, including postbacks, so its events can
			// fire; Reflect is its redraw callback.
			PagerControl pager = (PagerControl)LoadControl(UrlHelper.PagerControlPath);
			pager.Initialize(SessionSingleton<ArticlePacksController>.Instance.Pager, new BindHandler(this.Reflect));
			this.pagerPanel.Controls.Add(pager);

			this.Reflect();
		}

		/// <summary>
		/// Обработчик события Click кнопки перехода на предыдущий уровень групп
		/// </summary>
		protected void toGroupButton_Click(object sender, System.EventArgs e)
		{
			ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
		}

		/// <summary>
		/// Корректно выводит данные
		/// </summary>
		private void Reflect()
		{
			// Clearing first keeps a redraw after a page change from stacking new controls under
			// the old ones.
			this.ItemsPanel.Controls.Clear();

			IList<StockArticlePack> currentPacks = SessionSingleton<ArticlePacksController>.Instance.Pager.CurrentPageList;

			foreach (StockArticlePack pack in currentPacks)
			{
				StockArticlePackControl packConrol = (StockArticlePackControl)LoadControl(UrlHelper.StockArticlePackControl);
				packConrol.SetPack(pack);
				packConrol.SetRedirectUrl(UrlHelper.ArticlePacks);
				this.ItemsPanel.Controls.Add(packConrol);
			}

			this.SetTrack();
		}
		private void SetTrack()
		{
			// Unlike the breadcrumb on Tray, every group link here is enabled, since this page
			// sits below the last group; the final article-name link gets no click handler.
			this.trackPanel.Controls.Clear();
			List<Group> track = SessionSingleton<TrayController>.Instance.Track;
			// перестраиваем трек
			this.AddTrackItem(null, true);
			for (int i = 0; i < track.Count; i++)
				this.AddTrackItem(track[i], true);
			string name = SessionSingleton<ArticlePacksController>.Instance.ArticleToShow.Name;
			LinkButton link = new LinkButton();
			link.ID = Guid.NewGuid().ToString();
			link.Text = name;
			link.ForeColor = Color.FromName("#0072BC");
			link.Font.Size = 10;
			link.Font.Underline = false;
			this.trackPanel.Controls.Add(new LiteralControl(" > "));			
			this.trackPanel.Controls.Add(link);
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
				// The first primary key part becomes the link ID, so a group gets the same ID on
				// each request and its Click can be matched on postback.
				pk = group.PrimaryKey[0];
				name = group.Name;

				// добавляем разделитель
				this.trackPanel.Controls.Add(new LiteralControl(" > "));
			}
			else
			{
				// The root entry has a fixed ID and label and no separator, since it always comes
				// first.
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
						// The delegate captures group, so the root link passes null to
						// SetGroupToShow.
						SessionSingleton<TrayController>.Instance.SetGroupToShow(group);
						ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
					};


			this.trackPanel.Controls.Add(link);
		}
	}
}
