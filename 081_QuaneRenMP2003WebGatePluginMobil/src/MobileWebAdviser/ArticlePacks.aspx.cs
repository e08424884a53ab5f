/*
 * Renders the stock packs of the article held in the session's ArticlePacksController, one page at
 * a time, beneath a breadcrumb trail of tray groups. Page_Load refills the controller's pager from
 * data, binds it, and hands a pager control the Reflect method as a callback, then calls Reflect
 * itself. Reflect rebuilds the pack list for the pager's current page and then the trail. The
 * trail reads TrayController's Track, and its links write back to TrayController before leaving
 * for the tray form.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.GUI;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;
using System.Drawing;
using System.Web.UI.HtmlControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.Web.WebSupport.GUI;


namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class ArticlePacks : System.Web.UI.Page
    {
        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a chosen article there is nothing to list, and GetArticlePacks in the
            // controller would throw InvalidOperationException if UpdatePager ran with it unset.
            if (SessionSingleton<ArticlePacksController>.Instance.ArticleToShow == null)
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.DefaultPage);
            }

            // The pack list is fetched again on every load, postbacks included, and is loaded
            // before Bind so the pager control below receives current pages.
            SessionSingleton<ArticlePacksController>.Instance.UpdatePager();
            SessionSingleton<ArticlePacksController>.Instance.Pager.Bind();

            var pagerControl = (PagerControl)LoadControl(UrlHelper.PagerControlPath);

            pagerControl.Initialize(SessionSingleton<ArticlePacksController>.Instance.Pager, Reflect);

            pagerPanel.Controls.Add(pagerControl);
            Reflect();


        }
        #endregion

        #region Navigation

        protected void toGroupButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }

        #endregion

        #region Reflect

        private void Reflect()
        {

            // Clearing first keeps a second call in the same request, such as one made through the
            // pager callback, from adding the packs twice.
            viewMain.Controls.Clear();

            var viewPackIndex = SessionSingleton<ArticlePacksController>.Instance.Pager.CurrentPageList;

            foreach (var item in viewPackIndex)
            {
                var packControl = (StockArticlePackControl)LoadControl(UrlHelper.StockArticlePackControl);
                packControl.SetPack(item);
                // Each pack control is told to come back to this page.
                packControl.SetRedirectUrl(UrlHelper.ArticlePacks);
                viewMain.Controls.Add(packControl);
            }

            this.SetTrack();
        }

        #endregion

        #region Tract

        /// <summary>
        /// Builds the trail as root, then each group in Track, then the article name; with groups
        /// G1 and G2 and article A it reads root &gt; G1 &gt; G2 &gt; A. Each separator is added
        /// before its item, so the root has none.
        /// </summary>
        private void SetTrack()
        {
            this.trackPanel.Controls.Clear();

            List<Group> track = SessionSingleton<TrayController>.Instance.Track;

            this.AddTrackItem(null, true);

            for (int i = 0; i < track.Count; i++)
            {
                this.AddTrackItem(track[i], true);
            }


            string currentgId = SessionSingleton<ArticlePacksController>.Instance.ArticleToShow.Name;

            // The article link is the last item and gets no click handler; its ID is a new GUID on
            // each render, and no event has to be matched to it on postback.
            LinkButton lb = new LinkButton();
            lb.ID = Guid.NewGuid().ToString();
            lb.Text = currentgId;
            lb.ForeColor = Color.FromName("#0072BC");
            lb.Font.Size = 10;
            lb.Font.Underline = false;

            this.trackPanel.Controls.Add(new LiteralControl(" > "));
            this.trackPanel.Controls.Add(lb);

        }

        /// <summary>
        /// Adds one trail link; a null group stands for the root, which takes a fixed ID and label
        /// instead of the group's first primary key value and name. Fixed IDs matter because the
        /// trail is rebuilt on every load and ASP.NET routes a postback click to the control with
        /// the same ID.
        /// </summary>
        private void AddTrackItem(Group group, bool enabled)
        {
            LinkButton lb = new LinkButton();

            string id;
            string text;

            if (group != null)
            {
                id = group.PrimaryKey[0];
                text = group.Name;
                this.trackPanel.Controls.Add(new LiteralControl(" > "));

            }
            else
            {
                id = "RootGrouId";
                text = "Корневая группа";
            }

            lb.ID = id;
            lb.Text = text;
            lb.ForeColor = Color.FromName("#0072BC");
            lb.Font.Size = 10;
            lb.Font.Underline = false;

            if (enabled)
            {
                // The handler captures group, so clicking the root passes null to SetGroupToShow;
                // each call in this class passes enabled as true.
                lb.Click += delegate(Object sender, EventArgs e)
                {
                    SessionSingleton<TrayController>.Instance.SetGroupToShow(group);
                    ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
                    return;
                };
            }

            this.trackPanel.Controls.Add(lb);
        }

        #endregion


    }
}
