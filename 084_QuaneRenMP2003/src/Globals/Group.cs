/*
 * A named node in a tree of groups holding items of one type. Each group links to its parent, not
 * to its children.
 */
namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Summary description for Group.
	/// </summary>
	public class Group<ItemType>
	{
        private Group<ItemType> parentGroup;
        private string groupName;

        /// <summary>
        /// Starts as an empty array, not null. Only code in the same assembly can replace it.
        /// </summary>
        private ItemType[] items = new ItemType[0];

		public Group(Group<ItemType> parentGroup, string groupName)
		{
            this.parentGroup = parentGroup;
            this.groupName = groupName;
		}

        public Group<ItemType> ParentGroup
        {
            get { return parentGroup; }
        }

        public string GroupName
        {
            get { return groupName; }
        }

        public ItemType[] Items
        {
            get { return items; }
            internal set { items = value; }
        }
	}
}
