using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима выбора модификаторов
    /// </summary>
    public interface IModificatorsSelectModeController
    {
        /// <summary>
        /// Modifiers that can be added to the selected dish.
        /// </summary>
        IEnumerable<ArtInfoWrapper> LoadModificators();        

        /// <summary>
        /// Adds the modifier with the given pack id; the added item is then available as
        /// LastAddedModificator.
        /// </summary>
        void AddModificator(int packId);        

        OrderedArticlePack LastAddedModificator { get; }

        /// <summary>
        /// Отменить возможность выбора модификаторов
        /// </summary>
        bool CancelEnableFlag { get; }

        void AcceptAction();

        void CancelAction();
    }
}
