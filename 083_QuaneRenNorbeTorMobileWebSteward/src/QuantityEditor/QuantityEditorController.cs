/*
 * Holds, per session, one pack under quantity editing together with the callbacks to run when the
 * edit is accepted or cancelled. A caller first registers the pack and the accept callback,
 * optionally with a cancel callback. ApplyQuantityChanges then forwards the stored pack and the
 * new quantity to the accept callback, and CancelChanges invokes the cancel callback.
 */
using System;

using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.Globals.Units;

namespace QuaneRen.NorbeTor.MobileWebSteward.QuantityEditor
{
    public class QuantityEditorController : SessionSingleton<QuantityEditorController>
    {
        public delegate void AcceptChangesDelegate(OrderedArticlePack pack, Quantity changedQuantity);
        public delegate void CancelChangesDelegate();

        #region Fields

        private OrderedArticlePack editedPack;
        private AcceptChangesDelegate acceptChangesAction;
        private CancelChangesDelegate cancelChangesAction;

        #endregion

        #region Constructors

        public QuantityEditorController()
        {
        }

        #endregion

        #region Properties

        public OrderedArticlePack EditedPack
        {
            get { return editedPack; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Leaves any cancel callback stored by an earlier call in place.
        /// </summary>
        public void SetupdateInfo(OrderedArticlePack editedPack, AcceptChangesDelegate acceptChangesAction)
        {
            if(editedPack == null)
                throw new ArgumentNullException("editedPack");
            if (acceptChangesAction == null)
                throw new ArgumentNullException("acceptChangesAction");
            this.editedPack = editedPack;
            this.acceptChangesAction = acceptChangesAction;
        }

        /// <summary>
        /// The cancel callback is stored before SetupdateInfo checks the rest. If editedPack or the
        /// accept callback is null, the new cancel callback is kept while the previous pack and
        /// accept callback remain.
        /// </summary>
        public void SetCanceledUpdateInfo(OrderedArticlePack editedPack, AcceptChangesDelegate acceptChangesAction,CancelChangesDelegate cancelChangesAction)
        {
            if (cancelChangesAction == null)
                throw new ArgumentNullException("cancelChangesAction");

            this.cancelChangesAction = cancelChangesAction;
            SetupdateInfo(editedPack, acceptChangesAction);
        }

        /// <summary>
        /// Requires a prior registration. The pack passed to the callback is the stored one, not
        /// one supplied here.
        /// </summary>
        public void ApplyQuantityChanges(Quantity quantity)
        {
            acceptChangesAction(editedPack, quantity);
        }

        /// <summary>
        /// Requires a cancel callback registered through SetCanceledUpdateInfo. Invoking the null
        /// field otherwise throws NullReferenceException.
        /// </summary>
        public void CancelChanges()
        {
            cancelChangesAction();
        }

        #endregion
    }
}
