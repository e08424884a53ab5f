/*
 * Callback that tells whether the item with the given id has modificators.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.LazyLoadDelegates {
    public delegate bool ModificatorsFlagLoadDelegate(int itemId);
}
