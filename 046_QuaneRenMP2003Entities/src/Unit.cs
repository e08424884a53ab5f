/*
 * Unit of measure with a fixed id, a short name and a full name, both starting empty. Equals and
 * GetHashCode use the id alone, CompareByContent also compares both names and treats null as
 * different, and Clone overrides the base class method to return a new Unit filled by CloneTo.
 * Pack reads UnitID and calls CompareByContent on the unit it holds.
 */
using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    ///     Единицы измерения
    /// </summary>
    [Serializable]
    public class Unit : EntityBaseObject
    {
        #region Поля

        private int unitID;
				private string unitName = string.Empty;
				private string unitFullName = string.Empty;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Used by Clone; CloneTo then sets every field.
        /// </summary>
        private Unit() { }

        public Unit(int unitID) : this(unitID, string.Empty) { }

        /// <summary>
        /// unitFullName keeps its empty default here, and a null unitName is stored as it is.
        /// </summary>
        public Unit(int unitID, string unitName)
        {
            this.unitID = unitID;
            this.unitName = unitName;
        }

        #endregion

        #region Properties

        public int UnitID
        {
            get { return unitID; }
        }

				/// <summary>
				/// Краткое название единицы измерения
				/// </summary>
				public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

				/// <summary>
				/// Полное название единицы измерения
				/// </summary>
				public string UnitFullName
				{
					get { return unitFullName; }
					set { unitFullName = value; }
				}


        #endregion

        /// <summary>
        /// Shows the short name, which is null if it was set to null.
        /// </summary>
        public override string ToString()
        {
            return this.UnitName;
        }

        #region Переопределения методов System.Object

        /// <summary>
        /// Ids 3 and 3 with names kg and g are equal here but not by CompareByContent.
        /// </summary>
        public override bool Equals(object obj)
        {
            Unit target = obj as Unit;
            if (target == null)
                return false;
            else
                return (target.unitID == this.unitID);
        }

        public override int GetHashCode()
        {
            return this.unitID.GetHashCode();
        }

        #endregion

        public bool CompareByContent(Unit target)
        {
            if (target == null)
                return false;

            return target.unitID == this.unitID
                && target.unitName == this.unitName
								&& target.unitFullName == this.unitFullName;
        }

        /// <summary>
        /// target must not be null; all three fields are copied, so the result matches this unit by
        /// CompareByContent.
        /// </summary>
        public void CloneTo(Unit target)
        {
            target.unitID = this.unitID;
            target.unitName = this.unitName;
            target.unitFullName = this.unitFullName;
        }

        public override object Clone()
        {
            Unit target = new Unit();
            CloneTo(target);
            return target;
        }
    }
}
