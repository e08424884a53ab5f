/*
 * Supports the receipt estimation call on both sides. It serializes the captured packs into the
 * XML request body, then splits the returned data set into estimated packs and packs that could
 * not be estimated, matching rows back to captured packs by pack id.
 * HttpDataAccess.EstimateCapturedArticles calls PrepareRequestBodyParameter before sending and
 * PrepareEstimatedArticlePacks after a non-null response. No state is kept between calls.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Data;


using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    internal static class EstimationHelper
    {
        /// <summary>
        /// Writes one root element with a Receipt child per pack, in list order; an empty list
        /// yields only the declaration and an empty root.
        /// </summary>
        public static string PrepareRequestBodyParameter(IList<CapturedArticlePack> capturedArticlePacks)
        {
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.Default;
            settings.Indent = true;

            XmlWriter writer = XmlWriter.Create(sb, settings);

            writer.WriteStartDocument();
            writer.WriteStartElement(DiscountSumByReceiptConst.ParamsDataSet);

            foreach (CapturedArticlePack pack in capturedArticlePacks)
            {
                AddCapturedPack(writer, pack);
            }


            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();

            // An XmlWriter writing into a StringBuilder declares encoding="utf-16" whatever
            // settings.Encoding says. Characters 34 and 35 of that declaration are the "16", so
            // they are replaced by "8" to declare utf-8. If the declaration reads differently, the
            // check fails and the text is returned as written.
            if (sb[34] == '1' && sb[35] == '6')
            {
                return sb.Remove(34, 2).Insert(34, "8").ToString();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true only when the not-estimated table is absent or empty; both out lists are
        /// assigned whenever no exception is thrown.
        /// </summary>
        public static bool PrepareEstimatedArticlePacks(List<CapturedArticlePack> capturesArticlePacks,
            DataSet dataSet, out List<EstimatedArticlePack> estimatedPacks, out Dictionary<CapturedArticlePack, string> notEstimatedPacks)
        {
            DataTable estimatedTable = dataSet.Tables[DiscountSumByReceiptConst.QueryName];
            DataTable notEstimatedTable = dataSet.Tables[DiscountSumByReceiptConst.ServiceTableName];

            int estimatedCount = estimatedTable != null ? estimatedTable.Rows.Count : 0;
            int notEstimatedCount = notEstimatedTable != null ? notEstimatedTable.Rows.Count : 0;

            // Example: 3 captured packs with 2 estimated rows and 1 service row pass this check,
            // and the method then returns false; 2 estimated rows alone would throw here.
            if (capturesArticlePacks.Count != estimatedCount + notEstimatedCount)
            {
                throw new ArgumentException("Count of captured items should be eqals summ of estimated items and not estimated!");
            }

            estimatedPacks = new List<EstimatedArticlePack>(estimatedCount);
            if (estimatedTable != null)
            {
                foreach (DataRow row in estimatedTable.Rows)
                {
                    string packId = row["PackId"].ToString();

                    // FindIndex takes the first captured pack whose first key part equals the
                    // row's PackId, so duplicate ids in the captured list all resolve to that one
                    // pack.
                    int capturesArticlePackIndex = capturesArticlePacks.FindIndex(obj => { return obj.PrimaryKey[0] == packId; });

                    if (capturesArticlePackIndex < 0)
                    {
                        throw new ArgumentException("Estimation table contains wrong information!");
                    }

                    Money positionSum = MoneyHelper.GetMoney(row[DiscountSumByReceiptConst.PositionSum]);
                    Money discountSum = MoneyHelper.GetMoney(row[DiscountSumByReceiptConst.DiscountSum]);

                    EstimatedArticlePack pack = new EstimatedArticlePack(capturesArticlePacks[capturesArticlePackIndex], positionSum, discountSum);
                    estimatedPacks.Add(pack);
                }
            }

            notEstimatedPacks = new Dictionary<CapturedArticlePack, string>(notEstimatedCount);
            if (notEstimatedTable != null)
            {
                foreach (DataRow row in notEstimatedTable.Rows)
                {
                    string packId = row[DiscountSumByReceiptConst.PackID].ToString();
                    string message = row[DiscountSumByReceiptConst.Message].ToString();


                    int capturesArticlePackIndex = capturesArticlePacks.FindIndex(obj => { return obj.PrimaryKey[0] == packId; });

                    if (capturesArticlePackIndex < 0)
                    {
                        throw new ArgumentException("Estimation table contains wrong information!");
                    }

                    // Dictionary.Add throws if two service rows name the same captured pack.
                    notEstimatedPacks.Add(capturesArticlePacks[capturesArticlePackIndex], message);
                }
            }

            return notEstimatedCount == 0;
        }

        /// <summary>
        /// Each pack becomes a Receipt element holding its first key part as PackID and its
        /// quantity amount, as text, as Quantity.
        /// </summary>
        private static void AddCapturedPack(XmlWriter writer, CapturedArticlePack pack)
        {
            writer.WriteStartElement(DiscountSumByReceiptConst.Receipt);

            writer.WriteStartElement(DiscountSumByReceiptConst.PackID);
            writer.WriteValue(pack.PrimaryKey[0]);
            writer.WriteEndElement();

            writer.WriteStartElement(DiscountSumByReceiptConst.Quantity);
            writer.WriteValue(pack.Quantity.Amount.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
