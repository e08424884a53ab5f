/*
 * Holds product groups as flat records that point to their parent by id, and answers tree
 * questions over a list of them. A Group stores its database id, optional offer and parent ids,
 * name, update number and deleted flag, and a null parent id marks a root. Identity is the
 * database id alone, while CompareByContent checks every field. GroupsContainer copies the given
 * sequence into a private list once and answers each root, child and parent query by a linear scan
 * that matches a child's ParentGroupId against another group's DbId.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Группа товаров. 
	/// </summary>
	[Serializable]
	public class Group : ICloneable
	{
		#region Data

		/// <summary>
		/// Key used by Equals and GetHashCode and matched against ParentGroupId in GroupsContainer.
		/// </summary>
		private int dbId;
		private int? offerId;
		/// <summary>
		/// Null means the group is a root; IsRootGroup and GetRootGroups both test this.
		/// </summary>
		private int? parentGroupId;
		private string name;
		private int updateNumber;
		private bool isDeleted;

		#endregion

		#region Constructors

		public Group()
		{
		}

		/// <summary>
		/// Only name is checked for null; the parameterless constructor and the Name setter can
		/// still leave it null.
		/// </summary>
		public Group(
			int dbId, 
			int? offerId, 
			int? parentGroupId, 
			string name,
			int updateNumber, 
			bool isDeleted)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			this.dbId = dbId;
			this.offerId = offerId; 
			this.parentGroupId = parentGroupId;
			this.name = name;
			this.updateNumber = updateNumber;
			this.isDeleted = isDeleted;
		}

		#endregion

		#region Properties

		public int DbId
		{
			get { return dbId; }
			set { dbId = value; }
		}

		public int? OfferId
		{
			get { return offerId; }
			set { offerId = value; }
		}

		public int? ParentGroupId
		{
			get { return parentGroupId; }
			set { parentGroupId = value; }
		}

		public bool IsRootGroup
		{
			get { return !this.parentGroupId.HasValue; }
		}

		public string Name
		{
			get { return name; }
			set	{ name = value; }
		}

		public int UpdateNumber
		{
			get { return updateNumber; }
			set	{ updateNumber = value; }
		}

		public bool IsDeleted
		{
			get { return isDeleted; }
			set { isDeleted = value; }
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Every field is a value type or a string, so this field-by-field copy gives a group that
		/// can be edited without touching the source.
		/// </summary>
		public object Clone()
		{
			Group target = new Group();
			CloneTo(target);
			return target;
		}

		#endregion

		public void CloneTo(Group target)
		{
			target.dbId = this.dbId;
			target.offerId = this.offerId;
			target.parentGroupId = this.parentGroupId;
			target.name = this.name;
			target.updateNumber = this.updateNumber;
			target.isDeleted = this.isDeleted;
		}

		#region Overrides

		/// <summary>
		/// Two groups with the same dbId are equal even if their name or parent differ, e.g. ids 7
		/// and 7 with names A and B give true; use CompareByContent to tell them apart.
		/// </summary>
		public override bool Equals(object obj)
		{
			Group target = obj as Group;
			if (target == null) return false;
			return this.dbId == target.dbId;				
		}

		public override int GetHashCode()
		{
			return dbId.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Проверка на равенство по содержимому.
		/// </summary>
		public bool CompareByContent(Group target)
		{
			// target must not be null; strings compare by ordinal ==, and two null offer or parent
			// ids count as equal.
			return this.dbId == target.dbId
				&& this.offerId == target.offerId
				&& this.parentGroupId == target.parentGroupId
				&& this.name == target.name
				&& this.updateNumber == target.updateNumber
				&& this.isDeleted == target.isDeleted;
		}
	}

	public sealed class GroupsContainer
	{
		GroupsContainer() { }

		/// <param name="groups">Группы номенклатуры</param>
		public GroupsContainer(IEnumerable<Group> groups)
		{
			if (groups == null)
				throw new ArgumentNullException("groups");

			// The list holds the same Group instances as the source, so later edits to a group
			// show here, but groups added to the source afterwards do not.
			this.groups = new List<Group>(groups);
		}

		#region Methods

		/// <summary>
		/// Корневые группы контейнера.
		/// </summary>
		public IEnumerable<Group> GetRootGroups()
		{
			List<Group> rootGroups = new List<Group>();
			foreach(Group group in this.groups)
				if(!group.ParentGroupId.HasValue)
					rootGroups.Add(group);
			return rootGroups;
		}

		/// <param name="group">Группа</param>
		/// <returns>Есть ли подгруппы</returns>
		public bool HasSubgroups(Group group)
		{
			if(group == null)
				throw new ArgumentNullException("group");

			// A null ParentGroupId never equals an int in the lifted comparison, so root groups
			// are never counted as subgroups.
			foreach(Group subgroup in this.groups)
				if(subgroup.ParentGroupId == group.DbId)
					return true;

			return false;
		}

		/// <summary>
		/// Подгруппы группы.
		/// </summary>
		public IEnumerable<Group> GetSubgroups(Group group)
		{
			if(group == null)
				throw new ArgumentNullException("group");

			List<Group> subgroups = new List<Group>();
			foreach(Group subgroup in this.groups)
				if(subgroup.ParentGroupId == group.DbId)
					subgroups.Add(subgroup);
			return subgroups;
		}

		/// <summary>
		/// Родительская группа группы.
		/// </summary>
		/// <param name="group">Группа</param>
		/// <returns>Родитель (если есть, иначе null)</returns>
		public Group GetParentGroup(Group group)
		{
			if(group == null)
				throw new ArgumentNullException("group");

			// For a root group the lifted comparison is always false, so the loop ends and null is
			// returned; with duplicate DbIds the first match in list order wins.
			foreach(Group parent in this.groups)
				if(group.ParentGroupId == parent.DbId)
					return parent;
			return null;
		}

		#endregion

		#region Data

		/// <summary>
		/// Filled by the public constructor and not changed afterwards by any member here.
		/// </summary>
		private List<Group> groups;

		#endregion
	}

}
