using System;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Точка реализации (склад): ключ, название и адрес. Две точки равны, если равны их ключи.
    /// </summary>
    public class SalesArea
    {
        PrimaryKey primaryKey;
        string name;
        string address;

        public SalesArea(PrimaryKey ePrimaryKey, string eName, string eAddress)
        {
            if (ePrimaryKey == null)
            {
                throw new ArgumentNullException("ePrimaryKey");
            }
            primaryKey = ePrimaryKey;
            name = eName;
            address = eAddress;
        }

        public PrimaryKey PrimaryKey
        {
            get { return this.primaryKey; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public string Address
        {
            get { return this.address; }
        }

        public override bool Equals(object obj)
        {
            SalesArea target = obj as SalesArea;
            return (object)target != null && target.primaryKey == this.primaryKey;
        }

        public override int GetHashCode()
        {
            return this.primaryKey.GetHashCode();
        }
    }
}
