using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.HallViewMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима просмотра столов зала
    /// </summary>
    public interface IHallViewModeController
    {
        /// <summary>
        /// Возвращает текущий выбранный зал
        /// </summary>
        Hall Hall { get; }

        /// <summary>
        /// Загружает столы, относящиеся к текущему выбранному залу 
        /// </summary>
        /// <returns>Коллекция информации о столах зала</returns>
        IEnumerable<Table> LoadHallTables();

        /// <summary>
        /// Функция для перехода к режиму просмотра заказов для указанного стола
        /// </summary>
        /// <param name="table">Выбранный стол</param>
        void SetTableViewMode(Table table);

        /// <summary>
        /// Функция для перехода к режиму выбора зала
        /// </summary>
        void BackToHallSelectMode();

        /// <summary>
        /// When true, the view should show MessageToShow.
        /// </summary>
        bool NeedToShowMessage { get; }

        /// <summary>
        /// Text for the view to show when NeedToShowMessage is true.
        /// </summary>
        string MessageToShow { get; }
    }
}
