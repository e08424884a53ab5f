/*
 * Immutable pair of profile flags: whether alternative groups are used, and whether quantity may
 * be edited for partial types. Both are fixed by the constructor and can only be read.
 */
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class ProfileParameters {
        //---------------------------------------------------------------------
        public ProfileParameters(bool useAlternativeGroups,bool editQuantityForPartialTypes) {
            this.useAlternativeGroups = useAlternativeGroups;
            this.editQuantityForPartialTypes = editQuantityForPartialTypes;
        }
        //---------------------------------------------------------------------
        public bool UseAlternativeGroups {
            get { return useAlternativeGroups; }
        }
        //---------------------------------------------------------------------
        public bool EditQuantityForPartialTypes {
            get { return editQuantityForPartialTypes; }
        }
        //---------------------------------------------------------------------
        private bool useAlternativeGroups;
        private bool editQuantityForPartialTypes;
        //---------------------------------------------------------------------
    }
}
