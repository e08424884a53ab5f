using System;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Товарная группа; корневая группа не имеет родителя (ParentGroupId равен null).
    /// </summary>
    public class Group
    {
        PrimaryKey primaryKey;
        string name;
        PrimaryKey parentGroupId;

        public Group(PrimaryKey ePrimaryKey, string eName, PrimaryKey eParentGroupId)
        {
            if (ePrimaryKey == null)
            {
                throw new ArgumentNullException("ePrimaryKey");
            }
            primaryKey = ePrimaryKey;
            name = eName;
            parentGroupId = eParentGroupId;
        }

        public PrimaryKey PrimaryKey
        {
            get { return this.primaryKey; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public PrimaryKey ParentGroupId
        {
            get { return this.parentGroupId; }
        }

        public bool IsRootGroup
        {
            get { return this.parentGroupId == null; }
        }
    }
}
