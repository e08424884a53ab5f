/*
 * Read-only collection of groups that answers tree questions by scanning a private list. It finds
 * roots, children, a parent, the level the parent sits on, and the path from a root down to a
 * group. Links are found only by matching a group's key against other groups' parent keys. Each
 * query is therefore a linear pass, and the tree is never built up front. GetGroupTrack climbs the
 * tree through recursive GetParentGroup calls and then reverses the result.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.NorbeTor.MobileWebSteward {
    public class GroupsCollection : IEnumerable<Group>{
        //-----------------------------------------------------------------------
        private GroupsCollection() {
        }
        //-----------------------------------------------------------------------
        public GroupsCollection(IEnumerable<Group> groups) {
            if (groups == null) {
                throw new ArgumentNullException("groups");
            }
            // Copies the sequence, so later changes to the caller's collection don't show here.
            // Duplicate entries are kept as given.
            this.groups = new List<Group>(groups);
        }
        //-----------------------------------------------------------------------
        public int Count {
            get { return groups.Count; }
        }
        //-----------------------------------------------------------------------
        public Group this[int index] {
            get { return groups[index]; }
        }
        //-----------------------------------------------------------------------
        public List<Group> GetRootGroups() {
            List<Group> result = new List<Group>();
            // Roots are the groups without a parent key. The result follows list order, and an
            // empty collection gives an empty list.
            foreach (Group group in groups) {
                if (group.ParentGroupPrimaryKey == null) {
                    result.Add(group);
                }
            }
            return result;
        }
        //-----------------------------------------------------------------------
        public bool HasSubgroups(Group group) {
            if (group == null) {
                throw new ArgumentNullException("group");
            }
            foreach (Group item in groups) {
                // Stops at the first child found. The check relies on PrimaryKey.Equals, called on
                // the given group's key with each item's parent key, which is null for roots.
                if (group.PrimaryKey.Equals(item.ParentGroupPrimaryKey)) {
                    return true;
                }
            }
            return false;
        }
        //-----------------------------------------------------------------------
        public List<Group> GetSubgroups(Group group) {
            // Returns direct children only, not deeper descendants.
            return GetSubgroupsByPrimaryKey(group.GroupPrimaryKey);
        }
        //-----------------------------------------------------------------------
        public Group GetParentGroup(Group group) {
            if(group == null) {
                throw new ArgumentNullException("group");
            }
            // A root has no parent to look up, so it is rejected with ArgumentException.
            if(group.ParentGroupPrimaryKey == null) {
                throw new ArgumentException("Group should not be a root group!");
            }
            // The first group whose key equals the parent key wins. If none matches,
            // ArgumentException is thrown, so this method never returns null.
            foreach(Group item in groups) {
                if(group.ParentGroupPrimaryKey.Equals(item.PrimaryKey)) {
                    return item;
                }
            }
            throw new ArgumentException("List of groups doesn'y contain parent group!");
        }
        //-----------------------------------------------------------------------
        public List<Group> GetPreviousLevelGroups(Group group) {
            if((group == null)) {
                throw new ArgumentNullException("group");
            }
            if(group.ParentGroupPrimaryKey == null) {
                throw new ArgumentException("Group should not be a root group!");
            }
            // Returns the level the parent sits on, meaning the parent together with its siblings.
            // For the chain A (root) → B → C, passing C finds parent B; B's parent is A, so A's
            // children are returned, B among them. Passing B finds root A and returns all roots.
            Group parentGroup = GetParentGroup(group);
            if(parentGroup.ParentGroupPrimaryKey == null) {
                return GetRootGroups();
            } else {
                return GetSubgroupsByPrimaryKey(parentGroup.ParentGroupPrimaryKey);
            }
        }
        //-----------------------------------------------------------------------
        public List<Group> GetGroupTrack(Group group) {
            if (group == null) {
                throw new ArgumentNullException("group");
            }
            // Filled from the given group upward, for example C, B, A for the chain A → B → C.
            List<Group> throughTrack = new List<Group>();
            CreateGroupTrack(group, throughTrack);
            if (throughTrack.Count < 1) {
                throw new InvalidOperationException("Track is empty!");
            }
            List<Group> throughTrackReverse = new List<Group>(throughTrack.Count);
            // Reverses that order so the result starts at the root and ends with the given group:
            // A, B, C.
            for (int i = (throughTrack.Count - 1); i >= 0; --i) {
                throughTrackReverse.Add(throughTrack[i]);
            }
            return throughTrackReverse;
        }
        //-----------------------------------------------------------------------
        #region Private Methods
        private List<Group> GetSubgroupsByPrimaryKey(GroupPrimaryKey primaryKey) {
            List<Group> result = new List<Group>();
            foreach (Group item in groups) {
                // Collects every group whose parent key equals primaryKey, in list order.
                if (primaryKey.Equals(item.ParentGroupPrimaryKey)) {
                    result.Add(item);
                }
            }
            return result;
        }
        //-----------------------------------------------------------------------
        private void CreateGroupTrack(Group group,List<Group> track) {
            if(group == null) {
                throw new ArgumentNullException("group");
            }
            // Each call appends its group before recursing, so the track grows one level per call
            // and ends with the root.
            track.Add(group);
            if(group.IsRoot) {
                return;
            }
            // Recursion ends at a root. Parent links must not form a loop, because nothing tracks
            // visited groups. A missing parent makes GetParentGroup throw ArgumentException, which
            // propagates out of GetGroupTrack.
            Group parentGroup = GetParentGroup(group);
            if(parentGroup == null) {
                throw new InvalidOperationException("Can't find parent group");
            }
            CreateGroupTrack(parentGroup, track);
        }
        #endregion
        //-----------------------------------------------------------------------
        #region IEnumerable<Group> Members

        public IEnumerator<Group> GetEnumerator() {
            // Enumerates the private list directly. The collection offers no add or remove, so it
            // cannot change through this class during enumeration.
            return groups.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return groups.GetEnumerator();
        }

        #endregion
        //-----------------------------------------------------------------------
        #region Private Members
        private List<Group> groups;
        #endregion
        //-----------------------------------------------------------------------
    }
}
