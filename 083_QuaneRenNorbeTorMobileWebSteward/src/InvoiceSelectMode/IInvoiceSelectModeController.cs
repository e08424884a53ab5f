using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.TableViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.QuantityEditor;
using QuaneRen.NorbeTor.MobileWebSteward.InvoiceConfirmMode;
using QuaneRen.Globals.Units;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима выбора счетов/блюд
    /// </summary>
    public interface IInvoiceSelectModeController
    {
        /// <summary>
        /// The order, table and hall that the selection is made for.
        /// </summary>
        OrderBase OrderBase { get; }

        Table Table { get; }

        Hall Hall { get; }

        /// <summary>
        /// Загружает группы счетов/блюд
        /// </summary>
        /// <returns>Коллекция групп</returns>
        IEnumerable<Group> LoadGroups();

        /// <summary>
        /// Функция, которая для заданной группы загружает всех ее потомков
        /// </summary>
        /// <param name="group">Группа</param>
        void SetCurrentGroup(Group group);

        /// <summary>
        /// Moves from the current group to its parent group.
        /// </summary>
        void LevelUp();

        /// <summary>
        /// Функция, возвращающая признак того, что текущая группа не имеет родителя
        /// </summary>
        bool IsRoot { get; }

        /// <summary>
        /// Возвращает всех родителей текущей группы (включая саму группу) в порядке убывания (начиная с корневого родителя)
        /// </summary>
        List<Group> GetGroupsTrack();

        /// <summary>
        /// Функция, возвращающая счета или блюда текущей группы
        /// </summary>
        List<ExtendedArticleBase> GetGroupArticles();

        /// <summary>
        /// Последняя добавленная пачка в промежуточную коллекцию выбранных
        /// </summary>
        OrderedArticlePack LastAddedItem { get; }

        /// <summary>
        /// Функция для добавления блюда/счета в список выбранных без отображения подтверждения
        /// </summary>
        bool SelectPack(StockArticlePack pack);
        /// <summary>
        /// Закрытие окна выбора количества и принятие отложенных изменений
        /// </summary>
        void AcceptQuantityChanges(OrderedArticlePack pack, Quantity changedQuantity);

        /// <summary>
        /// Закрытие окна выбора количества без сохранения изменений
        /// </summary>
        void CancelQuantityChanges();

        /// <summary>
        /// Переход к форме подтверждения
        /// </summary>
        void SetConfirmMode();

        /// <summary>
        /// Применить отложенные изменения, вернуться к выбору стола
        /// </summary>
        void ApplySelect();

        /// <summary>
        /// Отменить все изменения, перейти к выбору другого стола
        /// </summary>
        void CancelSelect();

        /// <summary>
        /// Переход к выбору модификаторов для выбранного блюда
        /// </summary>
        void AddModificators();

        /// <summary>
        /// Функция для тарификации выбранного блюда
        /// </summary>
        void AddTarificationItem();
    }
}
