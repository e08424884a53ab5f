using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Globals.Units;

namespace QuaneRen.NorbeTor.MobileWebSteward.QuantityEditorMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима редактирования количества
    /// пачек в заказах
    /// </summary>
    public interface IQuantityEditorModeController
    {
        /// <summary>
        /// Возвращает текущий выбранный зал
        /// </summary>
        Hall Hall { get; }

        /// <summary>
        /// Возвращает текущий выбранный стол
        /// </summary>
        Table Table { get; }

        /// <summary>
        /// Возвращает информацию о текущем выбранном заказе
        /// </summary>
        OrderBase OrderBase { get; }

        /// <summary>
        /// Возвращает список пачек, относящихся к выбранному заказу
        /// </summary>
        IEnumerable<OrderedArticlePackItem> GetPacks();

        /// <summary>
        /// Cancel reasons offered when a quantity change needs one; see NeedToSelectCancelReason.
        /// </summary>
        IEnumerable<CancelReason> GetCancelReasons();

        /// <summary>
        /// Применяет внесенные изменения количества
        /// </summary>
        /// <param name="returnToHallViewModeAfterEditing">Переходить к выбору зала?</param>
        void ApplyQuantityEditing(bool returnToHallViewModeAfterEditing);

        /// <summary>
        /// Отменяет внесенные изменения
        /// </summary>
        void Cancel();

        /// <summary>
        /// Stores a pending quantity for a pack. AcceptChangesAction later applies it, together
        /// with a cancel reason where one is needed.
        /// </summary>
        void SetItemToSet(OrderedArticlePack pack, Quantity changedQuantity);

        void AcceptChangesAction(CancelReason reason);

        /// <summary>
        /// Marks that a cancel reason must be chosen; the view reads this through
        /// NeedToSelectCancelReason.
        /// </summary>
        void SetNeedCancelReason();

        bool NeedToSelectCancelReason { get; }
    }
}
