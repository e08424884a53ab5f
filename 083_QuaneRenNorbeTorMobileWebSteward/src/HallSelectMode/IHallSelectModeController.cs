using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.HallSelectMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима выбора зала
    /// </summary>
    public interface IHallSelectModeController
    {
        /// <summary>
        /// Загружает список залов из источника данных
        /// </summary>
        IEnumerable<Hall> LoadHalls();

        /// <summary>
        /// Функция для перехода к режиму выбора столов
        /// </summary>
        /// <param name="hall">Выбранный зал</param>
        void SetHallViewMode(Hall hall);

        /// <summary>
        /// Закрытие текущей сессии опроса
        /// </summary>
        void Logout();
    }
}
