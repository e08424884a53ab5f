using System;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Пакет номенклатуры. PrimaryKey - ключ пакета; два пакета равны, если равны ключи пакетов,
    /// какого бы вида (остаток, выбранный, оцененный) они ни были.
    /// </summary>
    public class ArticlePack
    {
        PrimaryKey articlePrimaryKey;
        PrimaryKey salesAreaPrimaryKey;
        string name;
        string fullName;
        PrimaryKey primaryKey;
        string packName;
        Gl.Units.Money packPrice;
        string description;
        LazyLoadHandler<string> descriptionLoadHandler;
        Gl.Units.Quantity.QuantityTypes quantityType;
        Gl.Units.Quantity.PartialTypes partialType;

        public ArticlePack(PrimaryKey eArticlePrimaryKey, PrimaryKey eSalesAreaPrimaryKey, string eName, string eFullName,
            PrimaryKey ePackPrimaryKey, string ePackName, Gl.Units.Money ePackPrice,
            Gl.Units.Quantity.QuantityTypes eQuantityType, Gl.Units.Quantity.PartialTypes ePartialType)
        {
            if (ePackPrimaryKey == null)
            {
                throw new ArgumentNullException("ePackPrimaryKey");
            }
            articlePrimaryKey = eArticlePrimaryKey;
            salesAreaPrimaryKey = eSalesAreaPrimaryKey;
            name = eName;
            fullName = eFullName;
            primaryKey = ePackPrimaryKey;
            packName = ePackName;
            packPrice = ePackPrice;
            quantityType = eQuantityType;
            partialType = ePartialType;
        }

        /// <summary>
        /// Копия пакета (описание и его загрузчик переходят в копию)
        /// </summary>
        public ArticlePack(ArticlePack pack)
            : this(pack.articlePrimaryKey, pack.salesAreaPrimaryKey, pack.name, pack.fullName, pack.primaryKey,
                pack.packName, pack.packPrice, pack.quantityType, pack.partialType)
        {
            description = pack.description;
            descriptionLoadHandler = pack.descriptionLoadHandler;
        }

        /// <summary>
        /// Ключ пакета
        /// </summary>
        public PrimaryKey PrimaryKey
        {
            get { return this.primaryKey; }
        }

        public PrimaryKey ArticlePrimaryKey
        {
            get { return this.articlePrimaryKey; }
        }

        public PrimaryKey SalesAreaPrimaryKey
        {
            get { return this.salesAreaPrimaryKey; }
        }

        /// <summary>
        /// Короткое название номенклатуры
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Полное название номенклатуры
        /// </summary>
        public string FullName
        {
            get { return this.fullName; }
        }

        public string PackName
        {
            get { return this.packName; }
        }

        public Gl.Units.Money PackPrice
        {
            get { return this.packPrice; }
        }

        /// <summary>
        /// Описание пакета; загружается при первом обращении, если задан загрузчик
        /// </summary>
        public string Description
        {
            get
            {
                if (this.description == null && this.descriptionLoadHandler != null)
                {
                    this.description = this.descriptionLoadHandler(this.primaryKey);
                }
                return this.description;
            }
        }

        public Gl.Units.Quantity.QuantityTypes QuantityType
        {
            get { return this.quantityType; }
        }

        public Gl.Units.Quantity.PartialTypes PartialType
        {
            get { return this.partialType; }
        }

        public void SetDescriptionLoadHandler(LazyLoadHandler<string> handler)
        {
            this.descriptionLoadHandler = handler;
        }

        public override bool Equals(object obj)
        {
            ArticlePack target = obj as ArticlePack;
            return target != null && target.primaryKey == this.primaryKey;
        }

        public override int GetHashCode()
        {
            return this.primaryKey.GetHashCode();
        }
    }
}
