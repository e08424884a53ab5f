/*
 * Holds one grant that lets a synchronization profile touch a single field of a table, along with
 * flags read from its database row. Equals and GetHashCode treat the profile id, table name and
 * field name as the identity, while EqualsByContent also compares the key flag, deleted flag and
 * update number. Clone builds an empty instance through the private constructor and fills every
 * field through CloneTo.
 */
using System;

namespace QuaneRen.MP2003.SynchronizationProfileSupport
{
	public sealed class Permission : CommonUnits.EntityBase.IClonableTo<Permission>, ICloneable, CommonUnits.EntityBase.IEquatableByContent<Permission>
	{
		int profileId;
		string tableName;
		string fieldName;
		bool isPrimaryKeyField;
		bool deletedFlag;
		int updateNumber;

        /// <summary>
        /// Leaves all fields at their defaults; only Clone uses it, and CloneTo then overwrites
        /// every field.
        /// </summary>
        Permission()
		{
		}

        public Permission(int profileId, string tableName, string fieldName,
            bool isPrimaryKeyField, bool deletedFlag, int updateNumber)
		{
            // Both names must be non-null because Equals, GetHashCode and the collection lookup
            // compare them without null checks.
            if (tableName == null)
                throw new ArgumentNullException("tableName");
            if (fieldName == null)
                throw new ArgumentNullException("fieldName");

            this.profileId = profileId;
			this.tableName = tableName;
			this.fieldName = fieldName;
			this.isPrimaryKeyField = isPrimaryKeyField;
			this.deletedFlag = deletedFlag;
			this.updateNumber = updateNumber;
		}

		public int ProfileId { get { return profileId; } }
		public string TableName { get { return tableName; } }
		public string FieldName { get { return fieldName; } }
		public bool IsPrimaryKeyField { get { return isPrimaryKeyField; } }
		public bool DeletedFlag { get { return deletedFlag; } }
		public int UpdateNumber { get { return updateNumber; } }

		public override bool Equals(object obj)
		{
			Permission permission = obj as Permission;

			if (permission == null)
				return false;

			// Two permissions that differ only in their flags or update number are equal here;
			// EqualsByContent is needed to tell them apart.
			return permission.profileId == this.profileId &&
				permission.tableName == this.tableName &&
				permission.fieldName == this.fieldName;
		}

        public override int GetHashCode()
        {
            return profileId.GetHashCode() & tableName.GetHashCode() & fieldName.GetHashCode();
        }

        public void CloneTo(Permission target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            target.profileId = this.profileId;
            target.tableName = this.tableName;
            target.fieldName = this.fieldName;
            target.isPrimaryKeyField = this.isPrimaryKeyField;
            target.deletedFlag = this.deletedFlag;
            target.updateNumber = this.updateNumber;
        }

        public object Clone()
        {
            Permission target = new Permission();
            this.CloneTo(target);
            return target;
        }

        public bool EqualsByContent(Permission target)
        {
            if (target == null)
                return false;

            // Starts with the identity check from Equals, then requires the three remaining fields
            // to match as well.
            return target.Equals(this) &&
                target.isPrimaryKeyField == this.isPrimaryKeyField &&
                target.deletedFlag == this.deletedFlag &&
                target.updateNumber == this.updateNumber;
        }
    }
}
