/*
 * Holds a cashier group's id, name and disabled flag, plus a map from each permission to an on/off
 * flag. Only the permission map can change after construction.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.Entities
{
    [Serializable]
    public class CashierGroup
    {
        private int id;

        private string name;

        private bool disabled;

        private Dictionary<CashierPermissions, bool> permissions = new Dictionary<CashierPermissions, bool>();

        public CashierGroup(int id,
                            string name,
                            bool disabled,
                            Dictionary<CashierPermissions, bool> permissions)
        {
            this.id = id;
            this.name = name;
            this.disabled = disabled;
            // The caller's dictionary is stored by reference, replacing the empty one from the
            // initializer; a null argument leaves Permissions null.
            this.permissions = permissions;
        }

        public int Id
        {
            get { return this.id; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public bool Disabled
        {
            get { return this.disabled; }
        }

        /// <summary>
        /// Returns the live dictionary, so edits made through it change the group's permissions.
        /// </summary>
        public Dictionary<CashierPermissions, bool> Permissions
        {
            get { return this.permissions; }
        }
    }
}
