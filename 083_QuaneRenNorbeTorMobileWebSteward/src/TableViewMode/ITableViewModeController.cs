using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.TableViewMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима обработки столов
    /// </summary>
    public interface ITableViewModeController
    {        
        /// <summary>
        /// Возвращает информацию о текущем выбранном столе
        /// </summary>
        Table Table { get; }

        /// <summary>
        /// Возвращает информацию о текущем выбранном зале
        /// </summary>
        Hall Hall { get; }

        /// <summary>
        /// Возвращает данные текущего пользователя системы
        /// </summary>
        Steward CurrentUser { get; }

        /// <summary>
        /// Загружает информацию о заказах выбранного стола из источника данных
        /// </summary>
        /// <returns>Коллекция информации о заказах</returns>
        IEnumerable<OrderInfo> LoadOrdersInfo();

        /// <summary>
        /// Функция для перехода к режиму редактирования состава заказа
        /// </summary>
        /// <param name="orderBase">Заказ для редактирования</param>
        void EditOrder(OrderBase orderBase);

        /// <summary>
        /// Функция для возврата к обработке списка столов указанного зала
        /// </summary>
        void BackToSelectTableMode();

        /// <summary>
        /// Функция для перехода к режиму удаления заказа для указанного стола
        /// </summary>
        void DeleteOrders();

        /// <summary>
        /// Функция для создания нового заказа
        /// </summary>
        void CraeteOrder(bool needToExitToHallViewState);
    }
}
