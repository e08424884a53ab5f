/*
 * Navigates a flat array of groups as a tree by linking each group's ParentGroupID to its parent's
 * GroupID, where a null parent ID marks a root. Nothing is indexed, so every lookup is a linear
 * scan of the array and each call builds a fresh list. GetPreviousLevelGroups and the recursive
 * track builder both find parents through GetParentGroup, so a missing parent shows up as that
 * method's ArgumentException.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Class for access to and navigation by groups.
    /// </summary>
    public class GroupsContainer
    {
        /// <summary>
        /// Held by reference, not copied. Its order sets the order of every returned list and
        /// decides which group wins when IDs repeat.
        /// </summary>
        private readonly Group[] groups;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsContainer"/> class.
        /// </summary>
        /// <param name="groups">Groups list.</param>
        public GroupsContainer(Group[] groups)
        {
            if (groups == null)
            {
                throw new ArgumentNullException("groups");
            }
            this.groups = groups;
        }

        /// <summary>
        /// Gets the root groups.
        /// </summary>
        public List<Group> RootGroups
        {
            get
            {
                List<Group> rootGroups = new List<Group>();
                foreach (Group group in groups)
                {
                    if (group.ParentGroupID == null)
                    {
                        rootGroups.Add(group);
                    }
                }
                return rootGroups;
            }
        }

        /// <summary>
        /// Determines whether group has a subgroup.
        /// </summary>
        /// <param name="group">Group.</param>
        public bool HasSubgroups(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            foreach (Group groupToCheck in groups)
            {
                // Stops at the first child found, so the cost is at most one pass.
                if (groupToCheck.ParentGroupID != null &&
                    groupToCheck.ParentGroupID.Value == group.GroupID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the subgroups.
        /// </summary>
        /// <param name="group">Group.</param>
        public List<Group> GetSubgroups(Group group)
        {
            return GetSubgroupsByKey(group.GroupID);
        }

        /// <summary>
        /// Gets the parent group.
        /// </summary>
        /// <param name="group">Group.</param>
        public Group GetParentGroup(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            if (group.ParentGroupID == null)
            {
                throw new ArgumentException("Group should not be a root group!");
            }

            // Returns the first group in array order with the matching ID, so with duplicate IDs
            // the earlier one wins.
            foreach (Group parentGroup in groups)
            {
                if (parentGroup.GroupID == group.ParentGroupID.Value)
                {
                    return parentGroup;
                }
            }

            throw new ArgumentException("List of groups doesn't contain parent group!");
        }

        /// <summary>
        /// Gets the groups from the previous level.
        /// </summary>
        /// <param name="group">Group.</param>
        public List<Group> GetPreviousLevelGroups(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }
            if (group.ParentGroupID == null)
            {
                throw new ArgumentException("Group should not be a root group!");
            }

            // Example: for C, whose parent is B and whose grandparent is A, this returns A's
            // children, which are B and its siblings. If B were a root, the roots are returned
            // instead.
            Group parentGroup = GetParentGroup(group);
            if (parentGroup.ParentGroupID == null)
            {
                return RootGroups;
            }
            return GetSubgroupsByKey(parentGroup.ParentGroupID.Value);
        }

        /// <summary>
        /// Gets the group track.
        /// </summary>
        /// <param name="group">Group.</param>
        public List<Group> GetGroupTrack(Group group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            // The recursion appends from the given group upward, so the list is built leaf-first
            // and reversed below. For A → B → C, starting at C gives C, B, A, and the result is A,
            // B, C.
            List<Group> reverseTrack = new List<Group>();
            CreateGroupTrack(group, reverseTrack);

            if (reverseTrack.Count < 1)
            {
                throw new InvalidOperationException("Track is empty!");
            }

            List<Group> track = new List<Group>(reverseTrack.Count);
            for (int i = reverseTrack.Count - 1; i >= 0; i--)
            {
                track.Add(reverseTrack[i]);
            }
            return track;
        }

        /// <summary>
        /// Shared by GetSubgroups and GetPreviousLevelGroups; it skips roots and keeps array order.
        /// </summary>
        private List<Group> GetSubgroupsByKey(int groupID)
        {
            List<Group> subgroups = new List<Group>();
            foreach (Group group in groups)
            {
                if (group.ParentGroupID != null &&
                    group.ParentGroupID.Value == groupID)
                {
                    subgroups.Add(group);
                }
            }
            return subgroups;
        }

        /// <summary>
        /// Appends the group, then recurses to its parent until a group reports IsRootGroup. Parent
        /// links must not form a cycle, because the recursion ends only at a root or when
        /// GetParentGroup throws for an absent parent.
        /// </summary>
        private void CreateGroupTrack(Group group, List<Group> track)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            track.Add(group);

            if (group.IsRootGroup)
            {
                return;
            }

            Group parent = GetParentGroup(group);
            if (parent == null)
            {
                throw new InvalidOperationException("Cant find parent group");
            }

            CreateGroupTrack(parent, track);
        }
    }
}
