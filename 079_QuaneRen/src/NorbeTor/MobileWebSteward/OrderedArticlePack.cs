/*
 * Receipt item for an ordered article pack. It extends SimpleReceiptItem with a lazily loaded "has
 * modificators" flag and with identity by item id. The flag comes from a loader delegate given at
 * construction; it is fetched on the first read and then cached in this instance. Both clone
 * methods build a new pack from the current property values and pass the same loader, so each copy
 * loads its flag again.
 */
using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.LazyLoadDelegates;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class OrderedArticlePack : SimpleReceiptItem, ICloneableTo<OrderedArticlePack> {
        //----------------------------------------------------------------
        private ModificatorsFlagLoadDelegate modificatorsFlagLoadDelegate;
        /// <summary>
        /// Null until the first HasModificators read; afterwards it holds the loaded answer.
        /// </summary>
        private bool? modificatorsFlag;
        //----------------------------------------------------------------
        public OrderedArticlePack(
            string barCode,
            int articleCode,
            int packID,
            string articleName,
            String shortArticleName,
            Money price,
            string unitName,
            Money totalDiscountSum,
            Money totalCost,
            Quantity count,
            bool isCanceled,
            bool isModificator,
            bool isTariffication,
            bool isParentModificator,
            bool itemWasServedUp,
            int itemID,
            bool isSaved,
            bool isFirstSaved,
            int? parentItemId,
            Quantity countView,
            ReceiptItemTarifficationStatus tarificationStatus,
            ModificatorsFlagLoadDelegate modificatorsFlagLoadDelegate,
            Quantity restForCanceledItemCount)
            :base(barCode,articleCode ,packID,articleName ,shortArticleName,price,
                unitName,totalDiscountSum,totalCost,count,isCanceled,isModificator,isTariffication,
            isParentModificator,itemWasServedUp,itemID,isSaved,isFirstSaved,parentItemId,countView
            ,tarificationStatus,restForCanceledItemCount){
            // A loader is required up front, so HasModificators always has something to call.
            if(modificatorsFlagLoadDelegate == null) {
                throw new ArgumentNullException("modificatorsFlagLoadDelegate");
            }
            this.modificatorsFlagLoadDelegate = modificatorsFlagLoadDelegate;
        }
        //----------------------------------------------------------------
        public bool HasModificators {
            get {
                // Only the first read calls the delegate with ItemID, and later reads return the
                // cached value. A changed answer at the source is therefore not seen by this
                // instance.
                if(!modificatorsFlag.HasValue) {
                    modificatorsFlag = modificatorsFlagLoadDelegate(
                        base.ItemID);
                }
                return modificatorsFlag.Value;
            }
        }
        //----------------------------------------------------------------
        public override bool Equals(object obj) {
            OrderedArticlePack target = obj as OrderedArticlePack;
            if(target == null) {
                return false;
            }
            // Equality rests on ItemID alone, so two packs with the same id but different counts
            // or prices are equal.
            return target.ItemID == base.ItemID;
        }
        //----------------------------------------------------------------
        public override int GetHashCode() {
            // The hash uses only ItemID, which keeps it consistent with Equals.
            return base.ItemID.GetHashCode();
        }
        //----------------------------------------------------------------
        public OrderedArticlePack CloneWithChangedCountView(Quantity newCountViewValue) {
            // Copies every value except the count view, which takes newCountViewValue. The
            // Quantity property is passed as the count, and the new pack starts with no cached
            // flag.
            return new OrderedArticlePack(BarCode, ArticleCode, PackID,
                ArticleName, ShortArticleName, Price, UnitName,
                TotalDiscountSum, TotalCost, Quantity, IsCanceled,
                IsModificator, IsTariffication, IsParentModificator, ItemWasServedUp, 
                ItemID, IsSaved, IsFirstSaved, ParentItemID, newCountViewValue,
                TarifficationStatus,modificatorsFlagLoadDelegate,RestForCanceledItemCount);
        }
        //----------------------------------------------------------------
        #region ICloneableTo<OrderedArticlePack> Members
        public void CloneTo(OrderedArticlePack target) {
            // Copying into an existing pack is not supported; every call throws.
            throw new Exception("The method or operation is not implemented.");
        }

        public OrderedArticlePack Clone() {
            // Creates a copy with the same values, including CountView and the shared loader
            // delegate. The cached flag is not copied, so the copy asks the loader again on first
            // read.
            return new OrderedArticlePack(BarCode, ArticleCode, PackID,
                ArticleName, ShortArticleName, Price, UnitName,
                TotalDiscountSum, TotalCost, Quantity, IsCanceled,
                IsModificator, IsTariffication, IsParentModificator,ItemWasServedUp, 
                ItemID, IsSaved, IsFirstSaved, ParentItemID, 
                CountView,TarifficationStatus,modificatorsFlagLoadDelegate,RestForCanceledItemCount);
        }

        #endregion
        //----------------------------------------------------------------
    }
}
