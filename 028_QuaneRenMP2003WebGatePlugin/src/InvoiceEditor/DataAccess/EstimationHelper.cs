/*
 * Turns captured article packs into the XML request body for discount estimation, then maps the
 * DataSet reply back onto those packs. PrepareRequestBodyParameter writes one Receipt element per
 * pack, holding its pack id and quantity. PrepareEstimatedArticlePacks matches rows of the
 * DiscountSumByReceipt and ServiceMessage tables to the captured packs by comparing PackId with
 * each pack's first primary key value. It splits them into estimated packs, which carry a sum and
 * a discount, and failed packs, which carry a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
    /// <summary>
    /// Contains logic of article estimation.
    /// </summary>
    static internal class EstimationHelper
    {
        static public string PrepareRequestBodyParameter(IList<CapturedArticlePack> capturedArticlePacks)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.Unicode;
            settings.Indent = true;

            // An XmlWriter over a StringBuilder declares encoding utf-16 whatever
            // settings.Encoding holds, because its target is a .NET string.
            XmlWriter writer = XmlWriter.Create(sb, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("ParamsDataSet");
            foreach (CapturedArticlePack pack in capturedArticlePacks)
            {
                AddCapturedPack(writer, pack);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();

            string body; // return value

            // In the declaration <?xml version="1.0" encoding="utf-16"?>, "16" sits at indexes 34
            // and 35. Replacing it with "8" makes the body declare utf-8. Only the declaration
            // text changes.
            if (sb[34] == '1' && sb[35] == '6')
                body = sb.Remove(34, 2).Insert(34, "8").ToString();
            else
                body = sb.ToString();

            return body;
        }

        static public bool PrepareEstimatedArticlePacks
        (
            List<CapturedArticlePack> capturesArticlePacks,
            DataSet dataSet,
            out List<EstimatedArticlePack> estimatedPacks,
            out Dictionary<CapturedArticlePack, string> notEstimatedPacks
        )
        {
            DataTable estimatedTable = dataSet.Tables["DiscountSumByReceipt"];
            DataTable notEstimatedTable = dataSet.Tables["ServiceMessage"];

            int estimatedTableRowCount = estimatedTable == null? 0 : estimatedTable.Rows.Count;
            int notEstimatedTableRowCount = notEstimatedTable == null ? 0 : notEstimatedTable.Rows.Count;

            // Every captured pack must appear in exactly one of the two tables, and a missing
            // table counts as 0 rows. For example, 3 packs with 2 estimated rows and 1 message
            // pass this check, while 3 packs with 2 rows in total throw.
            if (capturesArticlePacks.Count != estimatedTableRowCount + notEstimatedTableRowCount)
                throw new ArgumentException("Count of captured items should be eqals summ of estimated items and not estimated!");

            estimatedPacks = new List<EstimatedArticlePack>(estimatedTableRowCount);

            if (estimatedTable != null)
            {
                foreach (DataRow row in estimatedTable.Rows)
                {
                    string packId = row["PackId"].ToString();
                    // FindIndex returns the first captured pack whose first key value equals
                    // PackId, so several captured packs sharing that id all map to the first one.
                    int index = capturesArticlePacks.FindIndex(delegate(CapturedArticlePack obj) { return (obj as ArticlePack).PrimaryKey[0] == packId; });

                    if (index < 0)
                        throw new ArgumentException("Estimation table contains wrong information!");

                    // Both sums go through MoneyHelper's comma-decimal parsing.
                    Money originalSum = MoneyHelper.GetMoney(row["PositionSum"]);
                    Money discount = MoneyHelper.GetMoney(row["DiscountSum"]);
                    EstimatedArticlePack estimatedPack = new EstimatedArticlePack(capturesArticlePacks[index], originalSum, discount);

                    estimatedPacks.Add(estimatedPack);
                }
            }

            notEstimatedPacks = new Dictionary<CapturedArticlePack, string>(notEstimatedTableRowCount);

            if (notEstimatedTable != null)
            {
                foreach (DataRow row in notEstimatedTable.Rows)
                {
                    string packId = row["PackId"].ToString();
                    string errorMessage = row["Message"].ToString();
                    int index = capturesArticlePacks.FindIndex(delegate(CapturedArticlePack obj) { return (obj as ArticlePack).PrimaryKey[0] == packId; });
                    if (index < 0)
                        throw new ArgumentException("Estimation table contains wrong information!");

                    // Dictionary.Add throws ArgumentException if two messages resolve to the same
                    // captured pack.
                    notEstimatedPacks.Add(capturesArticlePacks[index], errorMessage);
                }
            }

            // Returns true only when the ServiceMessage table is missing or empty, so the 2+1
            // example above returns false.
            return notEstimatedTableRowCount == 0;
        }

        static private void AddCapturedPack(XmlWriter writer, CapturedArticlePack pack)
        {
            writer.WriteStartElement("Receipt");
            
            // PackID takes the first primary key value, and Quantity writes only the amount as
            // text, not its quantity type.
            writer.WriteStartElement("PackID"); writer.WriteValue((pack as ArticlePack).PrimaryKey[0]); writer.WriteEndElement();
            writer.WriteStartElement("Quantity"); writer.WriteValue(pack.Quantity.Amount.ToString()); writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }

}
