/*
 * Serialises packs and quantities into an XML parameter string and parses such strings back into
 * AddedPack objects. Each instance method follows the same sequence. PrepareWriters opens a fresh
 * writer over a new StringBuilder and starts the root element. AddPack or AddOrderedPack then
 * writes one Pack element per entry, ProceedWritersClosing ends and closes the writer, and the
 * builder's text is returned. The static parsers load the text into a DataSet through a reader
 * that refuses DTDs. They hand the Pack table to AddedPackMapper or OrderedPackItemMapper, whose
 * columns match the element names the writers emit.
 */
using System;
using System.Text;
using System.Xml;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using System.Data;
using System.IO;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.NorbeTor.MobileWebSteward;
using QuaneRen.Globals.Articles;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper
{
    public class AddedPackesParameterHelper
    {

        /// <summary>
        /// Shared by all instance methods and replaced on every call, so calls on one instance must
        /// not overlap.
        /// </summary>
        XmlWriterSettings settings;
        StringBuilder stringBuilder;
        XmlWriter xmlWriter;
        public AddedPackesParameterHelper()
        {
        }

        /// <summary>
        /// Must run before any Add method, since it creates the writer those methods receive. With
        /// OmitXmlDeclaration set, the output starts at the root element, and Indent puts each
        /// element on its own line.
        /// </summary>
        private void PrepareWriters()
        {
            this.settings = new XmlWriterSettings();
            this.settings = new XmlWriterSettings();
            this.settings.OmitXmlDeclaration = true;
            this.settings.Encoding = Encoding.Unicode;
            this.settings.Indent = true;
            this.stringBuilder = new StringBuilder();
                                   //--------------------------
                                   // XML Файлини яратилиши
                                   //--------------------------
            this.xmlWriter = XmlWriter.Create(this.stringBuilder, settings);
            xmlWriter.WriteStartDocument();
            // The root element stays open until ProceedWritersClosing, so each Pack element
            // written in between becomes its child.
            xmlWriter.WriteStartElement(PackParameterConstants.PacksElementName);

        }

        /// <summary>
        /// Closes the root element, then flushes and closes the writer so all buffered text reaches
        /// stringBuilder; reading the builder before this can return partial XML.
        /// </summary>
        private void ProceedWritersClosing()
        {
            this.xmlWriter.WriteEndElement();
            this.xmlWriter.WriteEndDocument();
            this.xmlWriter.Flush();
            this.xmlWriter.Close();

        }

        /// <summary>
        /// An empty sequence still produces the root element, with no children; each pack
        /// contributes its own Count as the quantity.
        /// </summary>
        public string CreateAddedPacksParameter(IEnumerable<CapturedArticlePack> packs)
        {
            this.PrepareWriters();
            foreach (CapturedArticlePack pack in packs)
            {
                AddPack(pack, pack.Count, this.xmlWriter);
            }
            ProceedWritersClosing();
            return this.stringBuilder.ToString();
            
        }

        public string CreateAddedPackParameter(CapturedArticlePack pack)
        {
            this.PrepareWriters();
            AddPack(pack, pack.Count, this.xmlWriter);
            ProceedWritersClosing();
            return this.stringBuilder.ToString();
        }

        /// <summary>
        /// Writes one entry for packId with an amount of 1 in the standard measure; the partial
        /// type written is whatever that two-argument Quantity constructor sets.
        /// </summary>
        public string CreateAddedTarificationItem(int packId)
        {
            this.PrepareWriters();
            Quantity quantity = new Quantity(1, Quantity.QuantityTypes.StandartMeasure);
            AddPack(packId, quantity, this.xmlWriter);
            ProceedWritersClosing();
            return this.stringBuilder.ToString();
        }

        public string CreateAddedModifacatorParameter(int packId, Quantity quantity)
        {
            this.PrepareWriters();
            AddPack(packId, quantity, this.xmlWriter);
            ProceedWritersClosing();
            return this.stringBuilder.ToString();            
        }

        /// <summary>
        /// The entry carries the pack's receipt item id rather than a pack id, so it has to be read
        /// back with CreateOrderedPacksFromParameterString.
        /// </summary>
        public string CreateOrderedPackParameter(OrderedArticlePack pack, Quantity quantity)
        {
            this.PrepareWriters();
            AddOrderedPack(pack, quantity, this.xmlWriter);
            ProceedWritersClosing();
            return this.stringBuilder.ToString();            
        }

        public static IEnumerable<AddedPack> CreatePacksFromParameterString(string parameterString)
        {
            if (parameterString == null)
            {
                throw new ArgumentNullException("parameterString");
            }
            // ReadXml infers the schema, so each Pack element becomes a row in a table of that
            // name with one column per child element; if no Pack element is present, Tables
            // returns null for that name.
            DataSet tableSet = new DataSet();
            using (TextReader textReader = new StringReader(parameterString))
            {
                try
                {
                    tableSet.ReadXml(CreateSafeReader(textReader));
                }
                catch
                {
                    throw;
                }
            }
            DataTable packTable = tableSet.Tables[PackParameterConstants.PackElementName];
            AddedPackMapper packMapper =new AddedPackMapper();
            return packMapper.CreateFromTable(packTable);
        }

        public static IEnumerable<AddedPack> CreateOrderedPacksFromParameterString(string parameterString)
        {
            if (parameterString == null)
            {
                throw new ArgumentNullException("parameterString");
            }
            DataSet tableSet = new DataSet();
            using (TextReader textReader = new StringReader(parameterString))
            {
                try
                {
                    tableSet.ReadXml(CreateSafeReader(textReader));
                }
                catch
                {
                    throw;
                }
            }
            DataTable packTable = tableSet.Tables[PackParameterConstants.PackElementName];
            OrderedPackItemMapper packMapper =new OrderedPackItemMapper();
            return packMapper.CreateFromTable(packTable);
        }

        /// <summary>
        /// DtdProcessing.Prohibit makes any DOCTYPE in the input throw XmlException, and the null
        /// resolver stops external resources from being loaded.
        /// </summary>
        static XmlReader CreateSafeReader(TextReader textReader)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            return XmlReader.Create(textReader, readerSettings);
        }

        static void AddPack(ArticlePack pack, Quantity quantity, XmlWriter writer)
        {
            AddPack(pack.PackPrimaryKey.PackId, quantity, writer);
        }

        /// <summary>
        /// Emits one Pack element with four children in fixed order: the id, the amount, then the
        /// quantity type and partial type as integers, which QuantityParameterCreator casts back to
        /// the enums. For packId 17 and an amount of 2, the PackId child holds 17 and the Quantity
        /// child holds 2.
        /// </summary>
        static void AddPack(int packId, Quantity quantity, XmlWriter writer)
        {
            writer.WriteStartElement(PackParameterConstants.PackElementName);
            writer.WriteStartElement(PackParameterConstants.PackIdElementName);
            writer.WriteValue(packId);
            writer.WriteEndElement();
            writer.WriteStartElement(PackParameterConstants.QuantityElementName);
            writer.WriteValue(quantity.Amount);
            writer.WriteEndElement();
            writer.WriteStartElement(PackParameterConstants.QuantityTypeElementName);
            writer.WriteValue((int)quantity.Type);
            writer.WriteEndElement();
            writer.WriteStartElement(PackParameterConstants.QuantityPackTypeElementName);
            writer.WriteValue((int)quantity.PartialType);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Same layout as AddPack, except the first child is the item id element, taken from the
        /// pack viewed as a SimpleReceiptItem.
        /// </summary>
        static void AddOrderedPack(OrderedArticlePack pack, Quantity quantity, XmlWriter writer)
        {
            writer.WriteStartElement(PackParameterConstants.PackElementName);
            writer.WriteStartElement(PackParameterConstants.ItemIdElementName);
            writer.WriteValue(((MP2003.Wrappers.SimpleReceiptItem)pack).ItemID);
            writer.WriteEndElement();
            writer.WriteStartElement(PackParameterConstants.QuantityElementName);
            writer.WriteValue(quantity.Amount);
            writer.WriteEndElement();
            writer.WriteStartElement(PackParameterConstants.QuantityTypeElementName);
            writer.WriteValue((int)quantity.Type);
            writer.WriteEndElement();
            writer.WriteStartElement(PackParameterConstants.QuantityPackTypeElementName);
            writer.WriteValue((int)quantity.PartialType);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
