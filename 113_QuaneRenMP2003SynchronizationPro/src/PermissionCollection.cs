/*
 * Wraps a set of permissions so callers can ask whether a given table and field pair is granted;
 * equality and hashing are handed to the base class content comparison.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.MP2003.SynchronizationProfileSupport
{
	public sealed class PermissionCollection : EntityCollectionBase<Permission>
	{
		PermissionCollection()
		{
		}

		public PermissionCollection(IEnumerable<Permission> restrictions)
			: base(restrictions)
		{
		}

		/// <summary>
		/// A linear scan that matches both names exactly with ordinal, case-sensitive comparison;
		/// the profile id and deleted flag are not consulted, so a permission marked deleted still
		/// counts.
		/// </summary>
		public bool CheckPermissionExistence(string tableName, string fieldName)
		{
			if (tableName == null)
				throw new ArgumentNullException("tableName");
			if (fieldName == null)
				throw new ArgumentNullException("fieldName");

			foreach (Permission permission in items)
				if (permission.TableName == tableName && permission.FieldName == fieldName)
					return true;

			return false;
		}

		public override bool Equals(object obj)
		{
            PermissionCollection collection = obj as PermissionCollection;
            if (collection == null)
                return false;

			return this.EqualsByContent(collection);
		}

		public override int  GetHashCode()
		{
			return this.GetHashCodeByContent();
		}
	}
}
