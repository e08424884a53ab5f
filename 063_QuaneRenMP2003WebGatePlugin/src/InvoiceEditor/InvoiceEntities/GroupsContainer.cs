/*
 * Holds a flat array of groups and answers tree questions about it. A group whose ParentGroupId is
 * null is a root, and every other group links to the one whose PrimaryKey equals its
 * ParentGroupId. Every query is a linear scan of the array, with nothing indexed or cached.
 * GetGroupTrack climbs from a group to its root through CreateGroupTrack and GetParentGroup.
 * GetPreviousLevelGroups combines GetParentGroup with the child lookup.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    public class GroupsContainer
    {
        Group[] groups;

        public GroupsContainer(Group[] eGroups)
        {
            if (eGroups == null)
            {
                throw new ArgumentNullException("eGroups");
            }
            groups = eGroups;
        }

        /// <summary>
        /// Builds a new list on each read, so callers may change the result without affecting the
        /// container.
        /// </summary>
        public List<Group> RootGroups
        {
            get
            {
                List<Group> rootGroups = new List<Group>();
                foreach (Group group in groups)
                {
                    if (group.ParentGroupId == null)
                    {
                        rootGroups.Add(group);
                    }
                }
                return rootGroups;
            }
        }

        public bool HasSubgroups(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            foreach (Group subgroup in groups)
            {
                if (subgroup.ParentGroupId == group.PrimaryKey)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null group throws NullReferenceException here when PrimaryKey is read, rather than
        /// ArgumentNullException.
        /// </summary>
        public List<Group> GetSubgroups(Group group)
        {
            return this.GetSubgroupsByPrimaryKey(group.PrimaryKey);
        }

        public Group GetParentGroup(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            if (group.ParentGroupId == null)
            {
                throw new ArgumentException("Group should not be a root group!");
            }

            foreach (Group item in groups)
            {
                if (item.PrimaryKey == group.ParentGroupId)
                {
                    return item;
                }
            }
             // Reaching here means no group in the array has the parent's key, so the method
             // throws instead of returning null.
             throw new ArgumentException("List of groups doesn'y contain parent group!");
        }

        public List<Group> GetPreviousLevelGroups(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            if (group.ParentGroupId == null)
            {
                throw new ArgumentException("Group should not be a root group!");
            }

            // Returns the groups on the parent's level. For a tree with A, B under A and C under
            // B, asking with C finds parent B and returns A's children. Asking with B finds the
            // root parent A and returns all roots.
            Group parentGroup = this.GetParentGroup(group);
            if (parentGroup.ParentGroupId == null)
            {
                return this.RootGroups;
            }
            return this.GetSubgroupsByPrimaryKey(parentGroup.ParentGroupId);
        }

        public List<Group> GetGroupTrack(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            var queueTrack = new List<Group>();
            CreateGroupTrack(group, queueTrack);
            if (queueTrack.Count < 1)
            {
                throw new InvalidOperationException("Track is empty!");
            }

            // CreateGroupTrack collects the group first and its ancestors after it, so reversing
            // puts the root first: for C under B under A, the collected [C, B, A] becomes [A, B,
            // C].
            var stackTrack = new List<Group>(queueTrack.Count);
            for (int i = queueTrack.Count - 1; i >= 0; i--)
            {
                stackTrack.Add(queueTrack[i]);
            }

            return stackTrack;
        }

        List<Group> GetSubgroupsByPrimaryKey(QuaneRen.MP2003.WebGate.Plugin.DbSupport.PrimaryKey primaryKey)
        {
            List<Group> subgroups = new List<Group>();
            foreach (Group group in groups)
            {
                if (group.ParentGroupId == primaryKey)
                {
                    subgroups.Add(group);
                }
            }
            return subgroups;
        }

        void CreateGroupTrack(Group group, List<Group> track)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            // Recurses once per ancestor, so the parent links must lead to a group whose
            // IsRootGroup is true.
            track.Add(group);
            if (group.IsRootGroup)
            {
                return;
            }
            var parentGroup = this.GetParentGroup(group);
            if (parentGroup == null)
            {
                throw new InvalidOperationException("Can't find parent group");
            }
            this.CreateGroupTrack(parentGroup, track);
        }
    }
}
