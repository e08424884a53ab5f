/*
 * Describes one pack of an article: database id, article id, optional barcode, tare and property
 * group ids, unit id, name, PackQuantity, QuantityMask, PackShlefeLife, PackDType and two flags.
 * The Unit and PropertyGrp objects are loaded lazily through an IPackLoader on first access and
 * cached, and until then UnitId and PropertyGrpId report the stored ids. Equals and GetHashCode
 * use dbId only, CompareByContent also compares the loaded unit and property group, and Clone
 * deep-copies both while sharing the loader. CheckFillData throws unless the unit object is
 * already present.
 */
using System;
using System.Resources;

using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Упаковка.
	/// </summary>
	[Serializable]
	public class Pack : ICloneable
	{
		#region Data

		/// <summary>
		/// PackID
		/// </summary>
		private int dbId;

		private int articleId;
		
		private int? barcodeId;
		
		private int? tareId;

		private int unitId;

		private int? propertyGrpId; 

		private string name;

		private int packQuantity;

		private int quantityMask;

		private int packShlefeLife;

		private int packDType;
		
		private bool isDefault;

		private bool isDeleted;

		private int updateNumber;

		private Unit unit;

		private PropertyGrp propertyGrp;

		/// <summary>
		/// Not serialized, so a deserialized pack has no loader and can only return a unit or
		/// property group that was already loaded or set.
		/// </summary>
		[NonSerialized]
		private IPackLoader packLoader;
		#endregion 

		#region Constructors

		/// <summary>
		/// Used only by Clone, which fills every field itself through CloneTo.
		/// </summary>
		private Pack()
		{
		}

		/// <summary>
		/// Copies the stored ids and values of pack but not its loaded unit or property group, so
		/// the new pack loads them again through packLoader; pack must not be null.
		/// </summary>
		public Pack(Pack pack, IPackLoader packLoader)
			: this(packLoader,
			pack.dbId,
			pack.articleId,
			pack.barcodeId,
			pack.tareId,
			pack.unitId,
			pack.propertyGrpId,
			pack.name,
			pack.packQuantity,
			pack.quantityMask,
			pack.packShlefeLife,
			pack.packDType,
			pack.isDefault,
			pack.isDeleted,
			pack.updateNumber)
		{
		}

		public Pack(
			IPackLoader packLoader,
			int dbId,
			int articleId,
			int? barcodeId,
			int? tareId,
			int unitId,
			int? propertyGrpId,
			string name,
			int packQuantity,
			int quantityMask,
			int packShlefeLife,
			int packDType,
			bool isDefault,
			bool isDeleted,
			int updateNumber)
		{
			// Both name and packLoader are required, since the Unit and PropertyGrp getters call
			// the loader on first access.
			if(name == null)
				throw new ArgumentNullException("name");

			if(packLoader == null)
				throw new ArgumentNullException("packLoader");

			this.dbId = dbId;
			this.articleId = articleId;
			this.barcodeId = barcodeId;
			this.tareId = tareId;
			this.unitId = unitId;

			this.propertyGrpId = propertyGrpId;

			this.name = name;

			this.packQuantity = packQuantity;
			this.quantityMask = quantityMask;
			
			this.packShlefeLife = packShlefeLife;
			this.packDType = packDType;

			this.isDefault = isDefault;
			this.isDeleted = isDeleted;

			this.updateNumber = updateNumber;

			this.packLoader = packLoader;
		}

		#endregion 

		#region Properties

		public int DbId
		{
			get { return dbId; }
			set { dbId = value; }
		}

		public int ArticleId
		{
			get { return articleId; }
			set { articleId = value; }
		}

		public int? BarcodeId
		{
			get { return barcodeId; }
			set { barcodeId = value; }
		}

		public int? TareId
		{
			get { return tareId; }
			set { tareId = value; }
		}

		/// <summary>
		/// Once a unit is loaded or set, its UnitID wins over the stored unitId; setting Unit does
		/// not change the stored field, which CompareByContent and CloneTo still use.
		/// </summary>
		public int UnitId
		{
			get 
			{
				if(this.unit != null)
					return this.unit.UnitID;
				else
					return this.unitId;
			}
		}

		public int? PropertyGrpId
		{
			get 
			{ 
				if(this.propertyGrp == null)
					return propertyGrpId;
				else
					return this.propertyGrp.Id;
			}
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int PackQuantity
		{
			get { return packQuantity; }
			set { packQuantity = value; }
		}

		public int QuantityMask
		{
			get { return quantityMask; }
			set { quantityMask = value; }
		}

		public int PackShlefeLife
		{
			get { return packShlefeLife; }
			set { packShlefeLife = value; }
		}

		public int PackDType
		{
			get { return packDType; }
			set { packDType = value; }
		}

		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}
		
		public bool IsDeleted
		{
			get { return isDeleted; }
			set { isDeleted = value; }
		}

		public int UpdateNumber
		{
			get { return updateNumber; }
			set { updateNumber = value; }
		}

		/// <summary>
		/// If GetUnit returns null the field stays null and the loader is asked again on the next
		/// access.
		/// </summary>
		public Unit Unit
		{
			get
			{
				if(this.unit == null)
					this.unit = this.packLoader.GetUnit(this);
				return this.unit;
			}
			set
			{
				this.unit = value;
			}
		}

		public PropertyGrp PropertyGrp
		{
			get
			{
				if(this.propertyGrp == null)
					this.propertyGrp = this.packLoader.GetPropertyGrp(this);
				return this.propertyGrp;
			}
			set 
			{
				this.propertyGrp = value;
			}
		}

		#endregion

		#region Overrides

		public override bool Equals(object obj)
		{
			Pack target = obj as Pack;
			return target != null && target.dbId == this.dbId;
		}

		public override int GetHashCode()
		{
			return dbId.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Проверка на равенство по содержимому.
		/// </summary>
		public bool CompareByContent(Pack target)
		{
			// target must not be null; ids are compared on the stored fields, not on the UnitId
			// and PropertyGrpId properties.
			bool result = target.dbId == this.dbId
				&& target.articleId == this.articleId
				&& target.barcodeId == this.barcodeId
				&& target.tareId == this.tareId
				&& target.unitId == this.unitId
				&& target.propertyGrpId == this.propertyGrpId
				&& target.name == this.name
				&& target.packQuantity == this.packQuantity
				&& target.quantityMask == this.quantityMask
				&& target.packShlefeLife == this.packShlefeLife
				&& target.packDType == this.packDType
				&& target.isDefault == this.isDefault
				&& target.isDeleted == this.isDeleted
				&& target.updateNumber == this.updateNumber;

			// A loaded unit on one side and none on the other gives false, so equal content also
			// needs the same loading state.
			if(this.unit == null)
				result &= target.unit == null;
			else
				result &= this.unit.CompareByContent(target.unit);

			if(this.propertyGrp == null)
				result &= target.propertyGrp == null;
			else
				result &= this.propertyGrp.CompareByContent(target.propertyGrp);

			return result;
		}

		#region ICloneable Members

		public object Clone()
		{
			Pack target = new Pack();
			CloneTo(target);
			return target;
		}

		#endregion

		public void CloneTo(Pack target)
		{
			target.dbId = this.dbId;
			target.articleId = this.articleId;
			target.barcodeId = this.barcodeId;
			target.tareId = this.tareId;
			target.unitId = this.unitId;
			target.propertyGrpId = this.propertyGrpId;
			target.name = this.name;
			target.packQuantity = this.packQuantity;
			target.quantityMask = this.quantityMask;
			target.packShlefeLife = this.packShlefeLife;
			target.packDType = this.packDType;
			target.isDefault = this.isDefault;
			target.isDeleted = this.isDeleted;
			target.updateNumber = this.updateNumber;
			// The loader is shared rather than cloned, so the copy can still load parts it lacks.
			target.packLoader = this.packLoader;
			target.unit = this.unit == null ? null : (Unit)this.unit.Clone();
			target.propertyGrp = this.propertyGrp == null ? null : (PropertyGrp)this.propertyGrp.Clone();
		}

		/// <summary>
		/// Проверка заполненности данных упаковки.
		/// </summary>
		public void CheckFillData()
		{
			// Reads the field rather than Unit, so no lazy load happens here; the unit has to be
			// loaded or set first.
			if(this.unit == null)
				throw new MPEntityException(CultureStrings.UnitFailure);
		}
	}
}
