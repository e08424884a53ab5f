using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;

namespace  QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима удаления заказа
    /// </summary>
    public interface IDeleteOrderModeController
    {
        /// <summary>
        /// Возвращает информацию о текущем выбранном зале
        /// </summary>
        Hall Hall { get; }

        /// <summary>
        /// Возвращает текщую выбранный стол
        /// </summary>
        Table Table { get; }

        /// <summary>
        /// Возвращает данные текущего пользователя системы
        /// </summary>
        Steward CurrentUser { get; }

        /// <summary>
        /// Возвращает коллекцию заказов выбранного стола
        /// </summary>
        IEnumerable<OrderInfo> GetOrders();

        /// <summary>
        /// Возвращает список помеченных заказов для последующего удаления
        /// </summary>
        List<OrderInfo> GetDeletedOrders();

        /// <summary>
        /// Функция, возвращающая причины аннулирования заказа
        /// </summary>
        IEnumerable<CancelReason> GetCancelReasons();

        /// <summary>
        /// Функция добавляет заказ в список помеченных для удаления
        /// </summary>
        void AddToDeletedList(OrderInfo order);

        /// <summary>
        /// Функция восстанавливает удаленный заказ из списка помеченных для удаления
        /// </summary>
        void RestoreOrder(OrderInfo order);

        /// <summary>
        /// Применить отложенные изменения
        /// </summary>
        /// <param name="reason">Причина аннулирования заказа</param>
        void ApplyChanges(CancelReason reason);

        /// <summary>
        /// Отменить все изменения, перейти к выбору другого стола
        /// </summary>
        void CancelChanges();
    }
}
