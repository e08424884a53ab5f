/*
 * Pairs an ordered pack with its modificator packs. Equality and hash code follow the main pack
 * alone, so two items for the same pack are equal whatever modificators they hold.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class OrderedArticlePackItem {
        //-----------------------------------------------------------------------------
        public OrderedArticlePackItem(OrderedArticlePack pack, IEnumerable<OrderedArticlePack> modificators) {
            if(pack == null) {
                throw new ArgumentNullException("pack");
            }
            if(modificators == null) {
                throw new ArgumentNullException("modificators");
            }
            this.pack = pack;
            // The modificators are copied into a new list, so later changes to the caller's
            // sequence don't affect this item. The list may be empty.
            this.modificators = new List<OrderedArticlePack>(modificators);
        }
        //-----------------------------------------------------------------------------
        public OrderedArticlePack Pack {
            get { return pack; }
        }
        //-----------------------------------------------------------------------------
        public List<OrderedArticlePack> Modificators {
            // Returns the internal list itself, so callers who add or remove entries here change
            // this item and its HasModificators result.
            get { return modificators; }
        }
        //-----------------------------------------------------------------------------
        public bool HasModificators {
            // Counts the modificators held here, unlike the pack's HasModificators, which asks its
            // loader.
            get { return modificators.Count>0; }
        }
        //-----------------------------------------------------------------------------
        public override bool Equals(object obj) {
            OrderedArticlePackItem target = obj as OrderedArticlePackItem;
            if(target == null) {
                return false;
            }
            return pack.Equals(target.pack);
        }
        //-----------------------------------------------------------------------------
        public override int GetHashCode() {
            return pack.GetHashCode();
        }
        //-----------------------------------------------------------------------------
        private OrderedArticlePack pack;
        private List<OrderedArticlePack> modificators;

        //-----------------------------------------------------------------------------
    }
}
