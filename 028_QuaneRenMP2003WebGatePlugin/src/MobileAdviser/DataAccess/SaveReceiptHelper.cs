/*
 * Builds the items parameter for putting a receipt aside: an indented XML string whose root
 * element is named by PutAsideCheckConst.Order, with one Wares element per captured pack.
 * PrepareItemsParameter sets up a writer over a StringBuilder and passes each pack, in list order,
 * to AddCapturedPack. It then closes the root and flushes before reading the text. The structure
 * is the same as in CloseReceiptHelper; only the element names differ, coming here from
 * PutAsideCheckConst.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using QuaneRen.Globals.Units;
using QuaneRen.Globals;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    class SaveReceiptHelper
    {
        public static string PrepareItemsParameter(List<CapturedArticlePack> capturedArticlePacks)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // make idented XML
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.OmitXmlDeclaration = true;
            writerSettings.Encoding = Encoding.Default;
            writerSettings.Indent = true;
            XmlWriter writer = XmlWriter.Create(stringBuilder, writerSettings);
            writer.WriteStartDocument();
            writer.WriteStartElement(PutAsideCheckConst.Order);
            // Each pack is written in list order. An empty list leaves only the empty root
            // element, and a null list throws NullReferenceException.
            foreach (CapturedArticlePack capturedPack in capturedArticlePacks)
            {
                AddCapturedPack(writer, capturedPack); // put an articles

            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Flushing pushes the writer's buffered output into the StringBuilder; reading the
            // builder before this call could miss the closing tags.
            writer.Flush();
            string xmlString;
            // If the string begins with an XML declaration and the characters at offsets 34 and 35
            // are "16", they are replaced by the single character "8", making the string one
            // character shorter. Everything after is shifted,
            // so the writer settings must not change without rechecking these offsets.
            if (stringBuilder.Length > 35 && stringBuilder.ToString().StartsWith("<?xml", System.StringComparison.Ordinal)
                && stringBuilder[34] == '1' && stringBuilder[35] == '6')
            {
                xmlString = stringBuilder.Remove(34, 2).Insert(34, "8").ToString();
            }
            else
            {
                // Usually the builder's text is returned as it is.
                xmlString = stringBuilder.ToString();
            }
            return xmlString;
        }

        /// <summary>
        /// Must be called while the root element is open. It emits a Wares element that holds
        /// PackID and Quantity children.
        /// </summary>
        private static void AddCapturedPack(XmlWriter writer, CapturedArticlePack pack)
        {
            writer.WriteStartElement(PutAsideCheckConst.Wares);
            writer.WriteStartElement(PutAsideCheckConst.PackID);
            // The pack id written is the first component of the pack's primary key.
            writer.WriteValue(((ArticlePack)pack).PrimaryKey[0]);
            writer.WriteEndElement();
            writer.WriteStartElement(PutAsideCheckConst.Quantity);
            // The amount is written as the text from Amount.ToString(), so its format is set by
            // that call and not by the XML writer.
            writer.WriteValue(pack.Quantity.Amount.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
