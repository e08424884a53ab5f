using System;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Позиция номенклатуры точки реализации с ключом пакета по умолчанию.
    /// </summary>
    public class ArticleBase
    {
        PrimaryKey primaryKey;
        PrimaryKey salesAreaPrimaryKey;
        string name;
        PrimaryKey defaultPackPrimaryKey;

        public ArticleBase(PrimaryKey ePrimaryKey, PrimaryKey eSalesAreaPrimaryKey, string eName, PrimaryKey eDefaultPackPrimaryKey)
        {
            if (ePrimaryKey == null)
            {
                throw new ArgumentNullException("ePrimaryKey");
            }
            primaryKey = ePrimaryKey;
            salesAreaPrimaryKey = eSalesAreaPrimaryKey;
            name = eName;
            defaultPackPrimaryKey = eDefaultPackPrimaryKey;
        }

        public PrimaryKey PrimaryKey
        {
            get { return this.primaryKey; }
        }

        public PrimaryKey SalesAreaPrimaryKey
        {
            get { return this.salesAreaPrimaryKey; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public PrimaryKey DefaultPackPrimaryKey
        {
            get { return this.defaultPackPrimaryKey; }
        }
    }
}
