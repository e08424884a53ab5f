/*
 * Serializes the user's captured packs into the XML body of the save-receipt request. It writes
 * one Order root holding a Wares element per pack, each with the pack's first key part and its
 * quantity amount as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
	internal class SaveReceiptHelper
	{
		/// <summary>
		/// Создает входной параметр для запроса "SaveReceipt".
		/// </summary>
		/// <param name="capturedArticlePacks">Список товарных пакетов, заполненных пользователем.</param>
		/// <returns>XML-строка.</returns>
		public static String PrepareItemsParameter(List<CapturedArticlePack> capturedArticlePacks)
		{
			StringBuilder stringBuilder = new StringBuilder();

			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.OmitXmlDeclaration = true;
			xmlWriterSettings.Encoding = Encoding.Unicode;
			xmlWriterSettings.Indent = true;

			// Writes into the StringBuilder in memory, and the Flush further down is needed before
			// the builder holds all the output.
			XmlWriter writer = XmlWriter.Create(stringBuilder, xmlWriterSettings);

			// An empty list still yields an Order element with no children.
			writer.WriteStartDocument();

			//начало контейнера
			writer.WriteStartElement("Order");

			//работаем с каждым контейнером
			foreach (CapturedArticlePack pack in capturedArticlePacks)
				AddCapturedPack(writer, pack);

			//конец контейнера
			writer.WriteEndElement();

			writer.WriteEndDocument();
			writer.Flush();

			// When the text starts with "<?" and has "16" at positions 34 and 35, those two
			// characters are replaced by "8"; otherwise the text is returned as written.
			return
				stringBuilder.Length > 35 && stringBuilder[0] == '<' && stringBuilder[1] == '?'
				&& stringBuilder[34] == '1' && stringBuilder[35] == '6'
				? stringBuilder.Remove(34, 2).Insert(34, "8").ToString()
				: stringBuilder.ToString();
		}

		/// <param name="writer">Устройство записи.</param>
		/// <param name="pack">Товарный пакет.</param>
		private static void AddCapturedPack(XmlWriter writer, CapturedArticlePack pack)
		{
			writer.WriteStartElement("Wares");

			writer.WriteStartElement("PackId");
			writer.WriteValue(pack.PrimaryKey[0]);
			writer.WriteEndElement();

			writer.WriteStartElement("Quantity");
			writer.WriteValue(pack.Quantity.Amount.ToString());
			writer.WriteEndElement();

			writer.WriteEndElement();
		}
	}
}
