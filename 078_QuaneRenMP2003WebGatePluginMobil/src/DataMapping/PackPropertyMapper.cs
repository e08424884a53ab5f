/*
 * Moves extra pack properties between DataSet, entity, XML and DataTable forms. GetEntities reads
 * rows of the PackExProperty table into PackProperty objects. GetXmlRepresentation writes only the
 * ID and value of each property into an XML document. GetDataTable fills a table with those same
 * two columns. It takes its schema from GetPropertyTable, which builds a template once in a static
 * field and hands out clones, so callers never share rows.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Представляет класс для маппинга, данных об дополнительных свойствах
    /// товарных единиц.
    /// </summary>
    static class PackPropertyMapper
    {
        /// <summary>
        /// Преобразовывает данные из объекта <see cref="DataSet"/> в объект
        /// <see cref="PackProperty[]"/>.
        /// </summary>
        /// <param name="dataset">
        /// Объект типа <see cref="DataSet"/>, представляющий исходный объект.
        /// </param>
        /// <returns>
        /// Массив объектов типа <see cref="PackProperty"/>.
        /// </returns>
        public static PackProperty[] GetEntities(DataSet dataset)
        {
            // Returns null for a null DataSet or a missing table, and an empty array for a table
            // with no rows.
            if (dataset == null)
            {
                return null;
            }

            if (!dataset.Tables.Contains(AddItemToReceiptConst.PackExProperty))
            {
                return null;
            }

            List<PackProperty> properties = new List<PackProperty>();

            foreach (DataRow row in dataset.Tables[AddItemToReceiptConst.PackExProperty].Rows)
            {
                // PackID and PropertyID are required: a DBNull in either makes Convert.ToInt32
                // throw.
                PackProperty property = new PackProperty(
                    Convert.ToInt32(row[AddItemToReceiptConst.PackID]));

                property.PropertyID = Convert.ToInt32(row[AddItemToReceiptConst.PropertyID]);

                if (!Convert.IsDBNull(row[AddItemToReceiptConst.PropertyValue]))
                    property.PropertyValue = row[AddItemToReceiptConst.PropertyValue].ToString();

                if (!Convert.IsDBNull(row[AddItemToReceiptConst.Description]))
                    property.Description = row[AddItemToReceiptConst.Description].ToString();

                // Only the value 1 gives true, so 0 or 2 give false. A DBNull skips the assignment
                // and leaves PackProperty's default of true.
                if (!Convert.IsDBNull(row[AddItemToReceiptConst.UserControl]))
                    property.UserControl = Convert.ToInt32(row[AddItemToReceiptConst.UserControl]) == 1;

                properties.Add(property);
            }

            return properties.ToArray();
        }

        /// <summary>
        /// Возвращает строку, представляющую xml-описание информации
        /// коллекции объектов <see cref="PackProperty"/>.
        /// </summary>
        /// <param name="packProperties">
        /// Коллекция объектов типа <see cref="PackProperty"/>.
        /// </param>
        /// <returns>
        /// Строка, представляющая xml-описание информации об коллекции объектов 
        /// <see cref="PackProperty"/>.
        /// </returns>
        public static string GetXmlRepresentation(ICollection<PackProperty> packProperties)
        {
            // Null and empty collections both give string.Empty rather than a document with an
            // empty root.
            if (packProperties == null || packProperties.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;

            // The writer buffers its output, so the Flush before sb.ToString is what makes the
            // closing elements appear in the result.
            XmlWriter writer = XmlWriter.Create(sb, settings);

            writer.WriteStartDocument();
            writer.WriteStartElement(AddItemToReceiptConst.Details);

            // Each property becomes a PackExProperty element holding a PropertyID and a
            // PropertyValue child. PackID, Description and UserControl are not written, so
            // round-tripping through this XML drops them.
            foreach (PackProperty property in packProperties)
            {
                writer.WriteStartElement(AddItemToReceiptConst.PackExProperty);

                writer.WriteStartElement(AddItemToReceiptConst.PropertyID);
                writer.WriteValue(property.PropertyID);
                writer.WriteEndElement();

                writer.WriteStartElement(AddItemToReceiptConst.PropertyValue);
                writer.WriteValue(property.PropertyValue);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();

            return sb.ToString();
        }

        /// <summary>
        /// Unlike the other methods, a null input gives an empty table with the schema rather than
        /// null.
        /// </summary>
        public static DataTable GetDataTable(IEnumerable<PackProperty> properties)
        {
            DataTable table = GetPropertyTable();

            if (properties == null)
            {
                return table;
            }

            foreach (PackProperty property in properties)
            {
                DataRow row = table.NewRow();
                row[AddItemToReceiptConst.PropertyID] = property.PropertyID;
                // A null value is stored as an empty string, so the row never holds DBNull in that
                // column.
                row[AddItemToReceiptConst.PropertyValue] = property.PropertyValue ?? string.Empty;

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Template built on first use; only its schema is ever handed out.
        /// </summary>
        static DataTable propertyTable;
        private static DataTable GetPropertyTable()
        {
            if (propertyTable == null)
            {
                propertyTable = new DataTable(AddItemToReceiptConst.PackExProperty);
                propertyTable.Columns.Add(AddItemToReceiptConst.PropertyID, typeof(int));
                propertyTable.Columns.Add(AddItemToReceiptConst.PropertyValue, typeof(string));
            }

            // Clone copies columns and table name but no rows, so each caller gets an independent
            // empty table.
            return propertyTable.Clone();
        }
    }
}
