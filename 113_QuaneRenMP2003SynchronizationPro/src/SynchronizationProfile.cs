/*
 * Represents a named synchronization profile with its active and deleted flags, update number and
 * the permissions it grants. Equals and GetHashCode use only the database id, while
 * EqualsByContent also compares the scalar fields and the permission collections. Clone creates an
 * instance through the private constructor, which supplies an empty permission collection. CloneTo
 * then copies the scalar fields and copies the permissions into that collection.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SynchronizationProfileSupport
{
	public sealed class SynchronizationProfile : CommonUnits.EntityBase.IClonableTo<SynchronizationProfile>, ICloneable, CommonUnits.EntityBase.IEquatableByContent<SynchronizationProfile>
	{
		int dbId;
		string name;
		bool isActive;
		bool deletedFlag;
		int updateNumber;
		PermissionCollection restrictions;

        SynchronizationProfile()
		{
            // Gives CloneTo a non-null collection to copy into; without it, the last call in
            // CloneTo would have no target.
            restrictions = new PermissionCollection(new Permission[0]);
		}

		public SynchronizationProfile(int dbId, string name, bool isActive,
			bool deletedFlag, int updateNumber, IEnumerable<Permission> restrictions)
		{
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (restrictions == null)
                throw new ArgumentNullException("restrictions");

			this.dbId = dbId;
			this.name = name;
			this.isActive = isActive;
			this.deletedFlag = deletedFlag;
			this.updateNumber = updateNumber;
			// The given permissions are wrapped in a new PermissionCollection rather than stored
			// as passed.
			this.restrictions = new PermissionCollection(restrictions);
		}

		public int DbId { get { return dbId; } }
		public string Name { get { return name; } }
		public bool IsActive { get { return isActive; } }
		public bool DeletedFlag { get { return deletedFlag; } }
		public int UpdateNumber { get { return updateNumber; } }
		public PermissionCollection Restrictions { get { return restrictions; } }

		/// <summary>
		/// Ignores IsActive; the container applies that filter before calling this.
		/// </summary>
		public bool CheckPermissionExistence(string tableName, string fieldName)
		{
			return restrictions.CheckPermissionExistence(tableName, fieldName);
		}

		public override bool Equals(object obj)
		{
            SynchronizationProfile profile = obj as SynchronizationProfile;
            if (profile == null)
                return false;

			return this.dbId == profile.dbId;
		}

        public override int GetHashCode()
        {
            return dbId.GetHashCode();
        }

        public void CloneTo(SynchronizationProfile target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            target.dbId = this.dbId;
            target.name = this.name;
            target.isActive = this.isActive;
            target.deletedFlag = this.deletedFlag;
            target.updateNumber = this.updateNumber;
            // Hands the permissions to the collection's own CloneTo, so how they are copied
            // depends on that base class.
            this.restrictions.CloneTo(target.restrictions);
        }

        public object Clone()
        {
            SynchronizationProfile target = new SynchronizationProfile();
            this.CloneTo(target);
            return target;
        }

        public bool EqualsByContent(SynchronizationProfile target)
        {
            if (target == null)
                return false;

            // The last check uses PermissionCollection.Equals, which compares the collections by
            // content rather than by reference.
            return target.Equals(this) &&
                target.name == this.name &&
                target.isActive == this.isActive &&
                target.deletedFlag == this.deletedFlag &&
                target.updateNumber == this.updateNumber &&
                target.restrictions.Equals(this.restrictions);
        }
	}
}
