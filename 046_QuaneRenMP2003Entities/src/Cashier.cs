/*
 * Represents a cashier with an id, name, disabled flag, key, shop-control flag and a list of shop
 * ids, linked to a CashierGroup either as an object or only by group id. The first constructor
 * takes the group object and the shop ids. The second takes just the group id and leaves the group
 * null, so CashierGroupId falls back to that stored id until CashierGroup is set. Only the group
 * and the contents of the shop list can change after construction.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;


namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Класс, представляющий сущность 'Кассир'
    /// </summary>
    [Serializable]
    public class Cashier
    {
        #region private fields
        private int id;

        private string name;

        private bool disabled;

        /// <summary>
        /// When set, its Id takes the place of cashierGroupId in CashierGroupId.
        /// </summary>
        private CashierGroup cashierGroup;

        private bool sareaControl;

        private string key;

        /// <summary>
        /// Filled only by the second constructor; with the first constructor it stays 0.
        /// </summary>
        private int cashierGroupId;

        /// <summary>
        /// A new list for each instance; the constructor copies ids into it rather than keeping the
        /// caller's collection.
        /// </summary>
        private List<int> sareas = new List<int>();
        #endregion

        #region Constructor
        public Cashier(int id,
                       string name,
                       bool disabled,
                       bool sareaControl,
                       string key,
                       ICollection<int> sareas,
                       CashierGroup cashierGroup)
        {
            this.id = id;
            this.name = name;
            this.disabled = disabled;
            this.cashierGroup = cashierGroup;
            this.sareaControl = sareaControl;
            this.key = key;
            // Copies the ids, so later changes to the argument collection do not reach this list;
            // a null argument makes AddRange throw ArgumentNullException.
            this.sareas.AddRange(sareas);
        }

        public Cashier(int id,
                       string name,
                       bool disabled,
                       bool sareaControl,
                       string key,
                       int cashierGroupId)
        {
            this.id = id;
            this.name = name;
            this.disabled = disabled;
            this.sareaControl = sareaControl;
            this.key = key;
            this.sareas.AddRange(this.sareas);
            this.cashierGroupId = cashierGroupId;
        }
        #endregion

        #region Properties
        public int CashierGroupId
        {
            get
            {
                // For example, cashierGroupId 4 with an attached group of Id 7 returns 7. With no
                // group it returns 4, or 0 for a cashier built by the first constructor with a
                // null group.
                if (this.cashierGroup != null)
                {
                    return this.cashierGroup.Id;
                }
                return this.cashierGroupId;
            }
        }

        public bool SareaControl
        {
            get { return sareaControl; }
        }

        public string Key
        {
            get { return key; }
        }

        /// <summary>
        /// Возвращает значения идентификаторов магазинов
        /// </summary>
        public List<int> Sareas
        {
            // Returns the internal list itself, so callers can add or remove the cashier's shop
            // ids through it.
            get { return sareas; }
        }

        public CashierGroup CashierGroup
        {
            get { return this.cashierGroup; }
            set { this.cashierGroup = value; }
        }

        #region public

        /// <summary>
        /// Возвращает идентификатор кассира
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }
        /// <summary>
        /// Возвращает имя кассира
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Возвращает признак блокировки кассира
        /// </summary>
        public bool Disabled
        {
            get
            {
                return disabled;
            }
        }
        #endregion
        #region protected
        #endregion
        #region private
        #endregion
        #endregion

        #region public methods
        #endregion
        #region protected methods
        #endregion
        #region private methods
        #endregion
    }
}
