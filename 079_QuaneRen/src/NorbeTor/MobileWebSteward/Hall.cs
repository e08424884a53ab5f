/*
 * Defines the table states and the Hall entity. A hall is deletable and holds its key, an area id,
 * a name and an update number. It compares by content and deep-copies in the same way as the other
 * entities here.
 */
using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    /// <summary>
    /// The alias names share values with Blocked and Ordered, so InUse, Order and Ordered are the
    /// same value. Converting such a value back to text may give any of its names.
    /// </summary>
    public enum TableState { Free,Blocked,Ordered,
        // names of the data access (080) and the site (082)
        Block = Blocked, Order = Ordered, InUse = Ordered }
    //-------------------------------------------------------------------------
    public class Hall:DeletableEntity<Hall> {
        //-------------------------------------------------------------------------
        private Hall() {
        }
        //-------------------------------------------------------------------------
        public Hall(int hallId, int eSAreaId, String eName, int eUpdateNumber,bool eDelflag) {
            primaryKey = new HallPrimaryKey(hallId);
            sAreaId = eSAreaId;
            name = eName;
            updateNumber = eUpdateNumber;
            // The deletion flag comes from the caller and is stored through the IsDeleted
            // property.
            IsDeleted = eDelflag;
        }
        //-------------------------------------------------------------------------
        public HallPrimaryKey HallPrimaryKey {
            get { return primaryKey; }
        }
        //-------------------------------------------------------------------------
        public String Name {
            get { return name; }
        }
        //-------------------------------------------------------------------------
        public override PrimaryKey PrimaryKey {
            get { return primaryKey; }
        }
        //-------------------------------------------------------------------------
        public override Hall Clone() {
            Hall target = new Hall();
            // Creates an empty hall with the private constructor, which CloneTo then fills.
            CloneTo(target);
            return target;
        }
        //-------------------------------------------------------------------------
        public override bool EqualsByContent(Hall target) {
            if (target == null) {
                return false;
            }
            // Compares only area id, name and update number. The key and deletion flag are left
            // out, so two halls with different ids can be equal by content. A null target gives
            // false.
            return (target.sAreaId == sAreaId) && (target.name == name) && (target.updateNumber == updateNumber);
        }
        //-------------------------------------------------------------------------
        public override void CloneTo(Hall target) {
            if (target == null) {
                throw new ArgumentNullException("target");
            }
            // The key is cloned so the source and the copy don't share a key object; base state is
            // copied last.
            target.primaryKey = primaryKey.Clone();
            target.sAreaId = sAreaId;
            target.name = name;
            target.updateNumber = updateNumber;
            base.CloneTo(target);
        }
        //-------------------------------------------------------------------------
        private HallPrimaryKey primaryKey;
        /// <summary>
        /// The area id is set, copied and compared, but no property exposes it.
        /// </summary>
        private int sAreaId; 
        private String name;
        private int updateNumber;
    }
    //-------------------------------------------------------------------------
}
