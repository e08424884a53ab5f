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

        // items of one value are equal: PrimaryKey.Equals compares its keys item by item
        public override bool Equals(object obj) {
            IPrimaryKeyItem other = obj as IPrimaryKeyItem;
            return other != null && object.Equals(value, other.ObjectValue);
        }

        public override int GetHashCode() {
            return value == null ? 0 : value.GetHashCode();
        }
    }
}
