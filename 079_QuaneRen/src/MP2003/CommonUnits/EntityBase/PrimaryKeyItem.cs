namespace QuaneRen.MP2003.CommonUnits.EntityBase {
    /// <summary>
    /// One named part of a PrimaryKey, holding its value with its own type.
    /// </summary>
    public class PrimaryKeyItem<T> : IPrimaryKeyItem {
        T value;

        public PrimaryKeyItem(T value) {
            this.value = value;
        }

        public T Value {
            get { return value; }
        }

        public object ObjectValue {
            get { return value; }
        }
    }
}
