#region usings

using System.Collections.Generic;

using QuaneRen.MP2003.Web.WebSupport.Common;

using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer;

#endregion

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controllers
{
    /// <summary>
    /// Подкаталоги и артикулы для выбранного склада
    /// </summary>
    class TrayController : SessionSingleton<TrayController>
    {
        //Группа, выбранная в данный момент
        Group groupToShow = null;

        //Контейнер групп
        GroupsContainer container = null;

        //Тут храним постраничный список артикулов, кол-ва на странице и тд
        TrayPager trayPager = new TrayPager();

        /// <summary>
        ///  В конструкторе задаём количество строк на странице
        /// </summary>
        public TrayController()
        {
            // Page size is fixed at 15 rows for each session's instance.
            trayPager.MaxRowsCount = 15;
        }

        /// <summary>
        /// Текущая группа для отображения
        /// </summary>
        public Group CurrentGroup
        {
            get { return groupToShow; }
        }

        /// <summary>
        /// Список групп, предшествующих текущей выбранной
        /// </summary>
        public List<Group> Track
        {
            get
            {
                // Null means the top level, so the path to it is empty and the container is not
                // consulted.
                if (groupToShow == null)
                    return new List<Group>();
                else
                    return container.GetGroupTrack(groupToShow);
            }
        }

        /// <summary>
        /// Постраничный вывод таблицы артикулов
        /// </summary>
        public TrayPager Pager
        {
            get { return trayPager; }
        }

        /// <summary>
        /// Перейти в указанную группу
        /// </summary>
        /// <param name="group"></param>
        public void SetGroupToShow(Group group)
        {
            // Only the reference changes; the pager keeps the old contents until UpdatePager is
            // called.
            groupToShow = group;
        }

        /// <summary>
        /// Перейти в группу более высокого уровня
        /// </summary>
        public void SetPreviousLevelGroups()
        {
            // Assumes a group is open; with groupToShow null this throws. Leaving a root group
            // returns to the top level, shown as null.
            if (groupToShow.IsRootGroup)
                groupToShow = null;
            else
                groupToShow = container.GetParentGroup(groupToShow);
        }

        /// <summary>
        ///  Обновить подкаталоги и артикулы
        /// </summary>
        public void UpdatePager()
        {
            // Groups are read before articles so that the container is refreshed first; the page
            // contents follow groupToShow, so call this after every move.
            trayPager.Initialize(GetGroups(), GetGroupArticleBases());
        }

        /// <summary>
        /// Список расширенных артикулов для отображения выбранных в данный момент артикулов
        /// </summary>
        /// <returns></returns>
        public List<ExtendedArticleBase> GetExtendedArticleBases()
        {
            // Extended details cover only the articles on the current page, for the sales area
            // selected at call time.
            return DataAccessor.GetExtendedArticleBases(
                SelectSalesAreaController.Instance.SalesArea, Pager.CurrentArticleBases);
        }

        private IDataAccess DataAccessor
        {
            get { return ServicesFactory.Instance.DataAccessor; }
        }

        private List<Group> GetGroups()
        {
            List<Group> groups = DataAccessor.GetGroups();
            // The container is rebuilt from fresh data on every refresh; Track and
            // SetPreviousLevelGroups read it, so they rely on UpdatePager having run at least once
            // after a group was chosen.
            container = new GroupsContainer(groups.ToArray());

            if (groupToShow == null)
                return container.RootGroups;
            else
            {
                return container.GetSubgroups(groupToShow);
            }
        }

        private List<ArticleBase> GetGroupArticleBases()
        {
            // At the top level only root groups are listed, with no articles, so no data request
            // is made.
            if (groupToShow == null)
                return new List<ArticleBase>();
            else
                return DataAccessor.GetGroupArticles
                    (SelectSalesAreaController.Instance.SalesArea, groupToShow);
        }
    }
}
