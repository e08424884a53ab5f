/*
 * Decides whether a table row may be created, edited or deleted by checking the permissions of the
 * active profiles it holds. Creation needs every primary key field of the table granted by some
 * active profile. Editing needs the given field granted, and deletion needs the delete-flag field
 * granted.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SynchronizationProfileSupport
{
	public sealed class SynchronizationProfileContainer
	{
		IEnumerable<SynchronizationProfile> profiles;
		SchemaHolder schemaHolder;

		public SynchronizationProfileContainer(IEnumerable<SynchronizationProfile> profiles,
			SchemaHolder schemaHolder)
		{
			if (profiles == null)
				throw new ArgumentNullException("profiles");
			if (schemaHolder == null)
				throw new ArgumentNullException("schemaHolder");
			
			this.profiles = profiles;
			this.schemaHolder = schemaHolder;
		}

		/// <summary>
		/// Each key may be granted by a different profile: with keys A and B, one active profile
		/// granting A and another granting B gives true. A table with no key columns, or whose
		/// schema could not be read, yields true.
		/// </summary>
		public bool CheckRowCreation(string tableName)
		{
			IEnumerable<string> keys = schemaHolder.GetPrimaryKeyFields(tableName);

			foreach (string key in keys)
			{
				bool currentRes = false;

				foreach (SynchronizationProfile profile in profiles)
					if (profile.IsActive && profile.CheckPermissionExistence(tableName, key))
					{
						currentRes = true;
						break;
					}

				if (!currentRes)
					return false;
			}

			return true;
		}

		public bool CheckRowEditing(string tableName, string fieldName)
		{
			foreach (SynchronizationProfile profile in profiles)
				if (profile.IsActive && profile.CheckPermissionExistence(tableName, fieldName))
					return true;
            
			return false;
		}

		public bool CheckRowDeleting(string tableName)
		{
			foreach (SynchronizationProfile profile in profiles)
				if (profile.IsActive && profile.CheckPermissionExistence(tableName, SyncConst.DelFlagField))
					return true;

			return false;
		}
	}
}
