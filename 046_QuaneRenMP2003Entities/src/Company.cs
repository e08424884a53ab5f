/*
 * Holds a company's registration and contact details and supports copying and two kinds of
 * comparison. Equals and GetHashCode look only at the database ID, so two objects for the same
 * record stay equal in hash sets and dictionaries even after edits; EqualsByContent compares every
 * field, which detects changes. Clone builds an empty object through the private constructor and
 * lets CloneTo copy all fields into it.
 */
using System;

using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.MP2003.Entities {
	public class Company :
		IClonableTo<Company>,
		ICloneable,
		IEquatableByContent<Company>
	{
		private int dbId;
		private int groupId;
		private int? purchPrcLevel;
		private string name;
		private string sName;
		private string certificateNumber;
		private string mailAddress;
		private string juridicalAddress;
		private string phones;
		private string registryNumber;
		private string taxNumber;
		private bool payVAT;
		private int updateNumber;

		/// <summary>
		/// Leaves every field unset, including the name; only Clone uses it, and it fills the
		/// object straight away through CloneTo.
		/// </summary>
		private Company() {
		}

		public Company(int dbId, int groupId, int? purchPrcLevel, string name, string sName, 
			string certificateNumber, string mailAddress, string juridicalAddress, string phones, 
			string registryNumber, string taxNumber, bool payVAT, int updateNumber) 
		{
			// Name is the only field checked; every other string may be null.
			if(name == null)
				throw new ArgumentNullException("name");

			this.dbId = dbId;
			this.groupId = groupId;
			this.purchPrcLevel = purchPrcLevel;
			this.name = name;
			this.sName = sName;
			this.certificateNumber = certificateNumber;
			this.mailAddress = mailAddress;
			this.juridicalAddress = juridicalAddress;
			this.phones = phones;
			this.registryNumber = registryNumber;
			this.taxNumber = taxNumber;
			this.payVAT = payVAT;
			this.updateNumber = updateNumber;
		}

		public int DbId { get { return dbId; } }

		public int GroupId {
			get { return groupId; }
			set { groupId = value; }
		}

		public int? PurchPrcLevel {
			get { return purchPrcLevel; }
			set { purchPrcLevel = value; }
		}

		public string Name {
			get { return name; }
			// Keeps the constructor's rule, so a name that starts non-null can never be cleared.
			set {
				if(value == null)
					throw new ArgumentNullException("name");
				name = value;
			}
		}

		public string SName {
			get { return sName; }
			set { sName = value; }
		}

		public string CertificateNumber {
			get { return certificateNumber; }
			set { certificateNumber = value; }
		}

		public string MailAddress {
			get { return mailAddress; }
			set { mailAddress = value; }
		}

		public string JuridicalAddress {
			get { return juridicalAddress; }
			set { juridicalAddress = value; }
		}

		public string Phones {
			get { return phones; }
			set { phones = value; }
		}

		public string RegistryNumber {
			get { return registryNumber; }
			set { registryNumber = value; }
		}

		public string TaxNumber {
			get { return taxNumber; }
			set { taxNumber = value; }
		}

		public bool PayVAT {
			get { return payVAT; }
			set { payVAT = value; }
		}

		public int UpdateNumber {
			get { return updateNumber; }
			set { updateNumber = value; }
		}

		public override bool Equals(object obj) {
			Company org = obj as Company;
			if(org == null)
				return false;
			// Only the ID counts: two companies with different names but the same ID 5 are equal.
			return dbId == org.dbId;
		}

		public override int GetHashCode() {
			return dbId.GetHashCode();
		}

		#region IClonableTo<Company> Members

		/// <summary>
		/// Overwrites every field of an existing target, including its ID, so afterwards both
		/// target.Equals(this) and EqualsByContent hold; strings are immutable, so sharing them
		/// ties the two objects together in no way.
		/// </summary>
		public void CloneTo(Company target) {
			if(target == null)
				throw new ArgumentNullException("target");

			target.dbId = dbId;
			target.groupId = groupId;
			target.purchPrcLevel = purchPrcLevel;
			target.name = name;
			target.sName = sName;
			target.certificateNumber = certificateNumber;
			target.mailAddress = mailAddress;
			target.juridicalAddress = juridicalAddress;
			target.phones = phones;
			target.registryNumber = registryNumber;
			target.taxNumber = taxNumber;
			target.payVAT = payVAT;
			target.updateNumber = updateNumber;
		}

		#endregion

		#region ICloneable Members

		public object Clone() {
			Company clone = new Company();
			CloneTo(clone);
			return clone;
		}

		#endregion

		#region IEquatableByContent<Company> Members

		public bool EqualsByContent(Company target) {
			if(target == null)
				return false;
			// String fields use ordinal value comparison, so a change in letter case counts as a
			// difference and two nulls compare equal; the nullable price level matches only if
			// both are null or both hold the same number.
			return
				target.dbId == dbId &&
				target.groupId == groupId &&
				target.purchPrcLevel == purchPrcLevel &&
				target.name == name &&
				target.sName == sName &&
				target.certificateNumber == certificateNumber &&
				target.mailAddress == mailAddress &&
				target.juridicalAddress == juridicalAddress &&
				target.phones == phones &&
				target.registryNumber == registryNumber &&
				target.taxNumber == taxNumber &&
				target.payVAT == payVAT &&
				target.updateNumber == updateNumber;
		}

		#endregion
	}
}
