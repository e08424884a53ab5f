/*
 * Group entity in a tree of groups. It holds its own key, an optional parent key, a name and an
 * update number, and it can be deep-copied. A group with no parent key is a root, and
 * GroupsCollection matches parent keys against group keys to walk the tree.
 */
using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class Group : DeletableEntity<Group> {
        //------------------------------------------------------------
        #region Fields
        private GroupPrimaryKey primaryKey;
        /// <summary>
        /// Null for a root group; IsRoot and GroupsCollection test for that.
        /// </summary>
        private GroupPrimaryKey parentGroupPrimaryKey;
        private String name;
        private int updateNumber;
        #endregion
        //------------------------------------------------------------
        #region Constructors
        private Group() {
        }
        //------------------------------------------------------------
        public Group(int groupId,int? parentGroupId, String name, int updateNumber) {
           primaryKey = new GroupPrimaryKey(groupId);
           // A parent id of null gives no parent key and makes the group a root. Any value, even
           // 0, creates a parent key.
           parentGroupPrimaryKey = parentGroupId.HasValue ? 
               new GroupPrimaryKey(parentGroupId.Value) : null;
           this.name = name;
           this.updateNumber = updateNumber;
        }
        #endregion
        //------------------------------------------------------------
        #region Properties
        public GroupPrimaryKey GroupPrimaryKey {
            get { return primaryKey; }
        }
        //------------------------------------------------------------
        public GroupPrimaryKey ParentGroupPrimaryKey {
            get { return parentGroupPrimaryKey; }
        }
        //------------------------------------------------------------
        public String Name {
            get { return name; }
        }
        //------------------------------------------------------------
        public int UpdateNumber {
            get { return updateNumber; }
        }
        //------------------------------------------------------------
        public bool IsRoot {
            // Root status depends only on the parent key being absent. A parent id that matches no
            // existing group still counts as non-root.
            get { return parentGroupPrimaryKey == null; }
        }
        //------------------------------------------------------------
        #endregion
        //------------------------------------------------------------
        #region Overrides
        public override PrimaryKey PrimaryKey {
            get { return primaryKey; }
        }
        //------------------------------------------------------------
        public override void CloneTo(Group target) {
            if (target == null) {
                throw new ArgumentNullException("target");
            }
            // Keys are cloned rather than shared, so the copy owns its key objects.
            target.primaryKey = primaryKey.Clone();
            // Keeps root status in the copy: a null parent on the source sets the target's parent
            // to null and overwrites any earlier value.
            if (parentGroupPrimaryKey != null) {
                target.parentGroupPrimaryKey = parentGroupPrimaryKey.Clone();
            } else {
                target.parentGroupPrimaryKey = null;
            }
            target.name = name;
            target.updateNumber = updateNumber;
            // Base-class state is copied after this class's own fields.
            base.CloneTo(target);
        }
        //------------------------------------------------------------
        public override Group Clone() {
            // The private parameterless constructor exists for this empty target, which CloneTo
            // then fills.
            Group target = new Group();
            CloneTo(target);
            return target;
        }
        public override bool EqualsByContent(Group target) {
            // Groups cannot be compared by content; every call throws NotSupportedException.
            throw new NotSupportedException();
        }
        //------------------------------------------------------------
        #endregion
    }
}
