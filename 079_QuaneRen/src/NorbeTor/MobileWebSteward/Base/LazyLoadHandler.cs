/*
 * Callback that loads an entity of type T from its primary key.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward.Base {
    public delegate T LazyLoadHandler<T>(PrimaryKey primaryKey) where T : class;
}
