/*
 * Drives the screen for adding modificators to one ordered article pack. AddModificators stores
 * the pack, the cancel flag and the return callback, loads the modificators available for the
 * pack, clears the last added one and makes this controller the current mode. AddModificator then
 * adds modificators one at a time through the order gateway. AcceptAction or CancelAction ends the
 * mode by calling the stored callback, which hands control back to the caller's mode. The other
 * members depend on AddModificators having run, since the pack and the callback are only set
 * there.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode
{
    /// <summary>
    /// Контроллер состояния добавления модификаторов к товару.
    /// </summary>
    public class ModificatorsSelectModeController : InternalSessionSingleton<ModificatorsSelectModeController>, IModificatorsSelectModeController, IMobileStewardController
    {
        /// <summary>
        /// Делегат для функции, осуществляющей возврат к состоянию редактирования заказа.
        /// </summary>
        public delegate void ReturnDelegate();
        private OrderedArticlePack pack;
        private List<ArtInfoWrapper> modificators;
        /// <summary>
        /// Holds the result of the latest AddModificator call. It is null after entering the mode
        /// until the first modificator is added.
        /// </summary>
        private OrderedArticlePack lastAddedModificator;
        /// <summary>
        /// When this is false, CancelAction throws instead of removing modificators.
        /// </summary>
        private bool cancelEnableFlag;
        private ReturnDelegate returnDelegate;
        
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public ModificatorsSelectModeController()
        {
        }

        /// <summary>
        /// Метод, переводящий приложение в состояние добавления модификаторов на текущий товар.
        /// </summary>
        /// <param name="pack">Пакет для которого требуется добавить модификаторы.</param>
        /// <param name="cancelEnableFlag">Значение, указывающее на то, нужно ли делать кнопку отмены добавления модификатора активной.</param>
        /// <param name="returnDelegate">Делегат, для возврата к состоянию редактирования заказа.</param>
        /// <exception cref="System.ArgumentNullException">Если один из параметров является null.</exception>
        public void AddModificators(OrderedArticlePack pack, bool cancelEnableFlag, ReturnDelegate returnDelegate)
        {
            if (pack == null)
            {
                throw new ArgumentNullException("pack");
            }
            if (returnDelegate == null)
            {
                throw new ArgumentNullException("returnDelegate");
            }
            this.pack = pack;
            this.cancelEnableFlag = cancelEnableFlag;
            this.returnDelegate = returnDelegate;
            // The gateway's sequence is copied into a new list here, once per entry, and
            // LoadModificators returns that same list on every call.
            modificators = new List<ArtInfoWrapper>(ServicesFactory.Instance.OrderGateway.GetItemModificators(pack));
            // Reset so that a modificator added on a previous visit is not reported as the last
            // one for this pack.
            lastAddedModificator = null;
            MobileStewardModesController.Instance.SetMode(this);
        }

        #region IModificatorsSelectModeController members
        IEnumerable<ArtInfoWrapper> IModificatorsSelectModeController.LoadModificators()
        {
            return modificators;
        }

        void IModificatorsSelectModeController.AddModificator(int packId)
        {
            // packId picks the modificator and pack.ItemID picks the ordered item. Each call
            // replaces the previous result, so only the latest addition is kept.
            lastAddedModificator = 
                ServicesFactory.Instance.OrderGateway.AddModificator(packId, pack.ItemID);
        }

        OrderedArticlePack IModificatorsSelectModeController.LastAddedModificator 
        {
            get 
            {
                return lastAddedModificator;
            }
        }

        bool IModificatorsSelectModeController.CancelEnableFlag 
        {
            get 
            {
                return cancelEnableFlag;
            }
        }

        void IModificatorsSelectModeController.AcceptAction() 
        {
            // The added modificators stay in place, and the callback alone decides where the
            // application goes next.
            returnDelegate();
        }
   
        void IModificatorsSelectModeController.CancelAction()
        {
            // Refuses to cancel when the mode was entered with cancelEnableFlag set to false.
            if (!cancelEnableFlag)
            {
                throw new System.InvalidOperationException();
            }
            // Removes every modificator of the item by its ItemID, not just the last one added,
            // before handing control back.
            ServicesFactory.Instance.OrderGateway.DeleteItemModificators(pack.ItemID);
            returnDelegate();
        }
        #endregion

        #region IMobileStewardController members
        Guid IBaseModeController.Guid
        {
            get 
            { 
                return new Guid("724CE68A-FB8C-4fcc-9984-929EAF111BA6");
            }
        }
        string IBaseModeController.Name
        {
            get 
            { 
                return "Добавление модификаторов";
            }
        }

        System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
        {
            return parentControl.LoadControl(UrlHelper.ModificatorsSelectModeControl);
        }

        void IContentController.SetState()
        { 
        }

        void IContentController.Unload()
        { 
        }
        #endregion
    }
}
