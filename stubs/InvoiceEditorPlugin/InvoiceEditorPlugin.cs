// Stand-in for the InvoiceEditor back end, WebGate plug-in AECA3437-EEE9-42b9-A6A5-DE45A74C41AC, which is not
// in the sources. It answers the requests of 028's InvoiceEditor HttpDataAccess (the InvoiceWebEditor site, 064)
// from the database of WebGate.xml (Firebird): sales areas, groups, articles and packs with prices of the sales
// area's price level and stock (SAREA, GRP, ART, PACK, PACKPRC, REST), pack properties (STRPROPERTY/STRINGS,
// BINPROPERTY/BINARYDATA), discount cards (DCARD, CLNT, CLNTGRP, DISC: the group's discount in hundredths of a
// percent, '%500' = 5 %) and put-aside receipts, written to its own tables WGINVOICE/WGINVOICEITEM
// (db/firebird/invoiceeditor.sql). Answers are DataSet XML: ResultCodeSection, ServiceSection, then the rows.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditorPlugin
{
    /// <summary>Плагин редактора накладных (замена отсутствующего AECA3437).</summary>
    public class InvoiceEditorPlugin : IWebGatePlugin
    {
        /// <summary>Идентификатор плагина.</summary>
        public static readonly string ID = "AECA3437-EEE9-42b9-A6A5-DE45A74C41AC";

        // result codes the site knows (BasketController.SaveReceipt)
        private const int Ok = 0;
        private const int ParameterAbsent = 1;
        private const int InternalError = 4;
        private const int WrongPassword = 13;
        private const int WrongCard = 15;

        private static readonly NumberFormatInfo commaFormat = new NumberFormatInfo();

        private bool isInitialized;
        private bool isDisposed;
        private IServiceContainer serviceContainer;
        private string connectionString;

        static InvoiceEditorPlugin()
        {
            commaFormat.NumberDecimalSeparator = ",";
        }

        public string PluginID
        {
            get { return ID; }
        }

        public string PluginFriendlyName
        {
            get { return "InvoiceEditor"; }
        }

        /// <summary>База - из файла настроек WebGate (ключи DBConst).</summary>
        public void Init(IServiceContainer eServiceContainer)
        {
            serviceContainer = eServiceContainer;
            connectionString = string.Format("DataSource={0};Database={1};User={2};Password={3};Charset=UTF8",
                FileSettings.GetString(DBConst.srvLocation), FileSettings.GetString(DBConst.dbName),
                FileSettings.GetString(DBConst.login), FileSettings.GetString(DBConst.psw, ""));
            isInitialized = true;
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        public IWebGatePluginSettingsProvider PluginSettingsProvider
        {
            get { return null; }
        }

        public ILicConsumer LicConsumer
        {
            get { return null; }
        }

        public IServiceContainer ServiceContainer
        {
            get { return serviceContainer; }
        }

        public void Dispose()
        {
            isInitialized = false;
            isDisposed = true;
        }

        public IHttpResponsePacket Execute(IHttpRequestPacket packet)
        {
            string method = HttpHelper.GetMethodName(packet.Url);
            NameValueCollection prm = packet.UrlParameters;
            string body = packet.HasEntityBody ? Encoding.UTF8.GetString(packet.EntityBody).TrimStart('\uFEFF') : null;

            DataSet result = new DataSet("ResultSet");
            DataTable codeTable = result.Tables.Add("ResultCodeSection");
            codeTable.Columns.Add("ResultCode", typeof(int));
            DataTable serviceTable = result.Tables.Add("ServiceSection");
            serviceTable.Columns.Add("Message", typeof(string));
            int code = Ok;
            string message = method;
            if (string.IsNullOrEmpty(prm["AccessId"]))
            {
                code = ParameterAbsent;
                message = "AccessId";
            }
            else
            {
                using (FbConnection connection = new FbConnection(connectionString))
                {
                    connection.Open();
                    try
                    {
                        code = Run(connection, method, prm, body, result, out message);
                    }
                    catch (WebGateBadRequestException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, Log.MessageType.Error);
                        code = InternalError;
                        message = ex.Message;
                    }
                }
            }

            codeTable.Rows.Add(code);
            serviceTable.Rows.Add(message);

            StringWriter xml = new StringWriter();
            result.WriteXml(xml, XmlWriteMode.IgnoreSchema);
            HttpResponsePacketBase response = new HttpResponsePacketBase(200, Encoding.UTF8.GetBytes(xml.ToString()));
            response.Headers.Add(HttpConst.ContentType, HttpConst.ResponseContentType);
            return response;
        }

        private int Run(FbConnection connection, string method, NameValueCollection prm, string body, DataSet result, out string message)
        {
            message = method;
            switch (method)
            {
                case "SaleAreas":
                    result.Tables.Add(Select(connection, method,
                        "select SAREAID, SAREANAME, coalesce(SAREAADDR, '') as SAREAADDR from SAREA where DELFLAG = 0 order by SAREAID"));
                    return Ok;
                case "GroupTree":
                    if (prm["ParentGrpID"] == null)
                        result.Tables.Add(Select(connection, method,
                            "select GRPID, GRPNAME, coalesce(cast(PARENTGRPID as varchar(20)), '') as PARENTGRPID from GRP where DELFLAG = 0 order by GRPID"));
                    else
                        result.Tables.Add(Select(connection, method,
                            "select GRPID, GRPNAME, cast(PARENTGRPID as varchar(20)) as PARENTGRPID from GRP where DELFLAG = 0 and PARENTGRPID = @PARENT order by GRPID",
                            "PARENT", Int(prm["ParentGrpID"])));
                    return Ok;
                case "Nomenclature":
                    // articles of the group whose default pack has a price in the sales area
                    result.Tables.Add(Select(connection, method,
                        "select ART.ARTID, ART.ARTNAME, PACK.PACKID from ART " +
                        "join PACK on PACK.ARTID = ART.ARTID and PACK.ISDEFAULT = 1 and PACK.DELFLAG = 0 " +
                        "join SAREA on SAREA.SAREAID = @SAREA " +
                        "join PACKPRC on PACKPRC.PACKID = PACK.PACKID and PACKPRC.PRCLEVELID = SAREA.PRCLEVELID and PACKPRC.DELFLAG = 0 " +
                        "where ART.DELFLAG = 0 and ART.GRPID = @GRP order by ART.ARTID",
                        "SAREA", Int(prm["SAreaID"]), "GRP", Int(prm["GrpID"])));
                    return Ok;
                case "ArticleInfo":
                    DataTable packs = Select(connection, method,
                        "select ART.ARTID, ART.ARTSNAME, ART.ARTNAME, PACK.PACKID, PACK.PACKNAME, PACK.PACKDTYPE, PACK.QUANTMASK, " +
                        "PACKPRC.PACKPRICE, coalesce(REST.RESTQUANT, 0) as RESTQUANT from ART " +
                        "join PACK on PACK.ARTID = ART.ARTID and PACK.DELFLAG = 0 " +
                        "join SAREA on SAREA.SAREAID = @SAREA " +
                        "join PACKPRC on PACKPRC.PACKID = PACK.PACKID and PACKPRC.PRCLEVELID = SAREA.PRCLEVELID and PACKPRC.DELFLAG = 0 " +
                        "left join REST on REST.PACKID = PACK.PACKID and REST.SAREAID = SAREA.SAREAID and REST.DELFLAG = 0 " +
                        "where ART.DELFLAG = 0 and ART.ARTID = @ART order by PACK.PACKID",
                        "SAREA", Int(prm["SAreaID"]), "ART", Int(prm["ArtID"]));
                    result.Tables.Add(AsText(packs));
                    return Ok;
                case "PackProperty":
                    return PackProperty(connection, prm, result);
                case "IdentificationCard":
                    result.Tables.Add(Select(connection, method,
                        "select coalesce(CLNT.CLNTNAME, '') as CLNTNAME, coalesce(DCARD.DCARDNAME, '') as DCARDNAME, " +
                        "coalesce(DCARD.DCARDCODE, '') as DCARDCODE, coalesce(CLNT.CLNTBIRTHDAY, '') as CLNTBIRTHDAY, " +
                        "(select cast(coalesce(sum(CLNTSUM.CLNTSUM), 0) as integer) from CLNTSUM where CLNTSUM.CLNTID = CLNT.CLNTID and CLNTSUM.DELFLAG = 0) as CLNTSUM " +
                        "from DCARD left join CLNT on CLNT.CLNTID = DCARD.CLNTID " +
                        "where DCARD.DCARDID = @CARD and coalesce(DCARD.DELFLAG, 0) = 0 and coalesce(DCARD.LOCKED, 0) = 0",
                        "CARD", prm["DCardID"]));
                    return Ok;
                case "DiscountSumByReceipt":
                    return Estimate(connection, prm, body, result, out message);
                case "PutAsideCheck":
                    return PutAside(connection, prm, body, result, out message);
                default:
                    throw new WebGateBadRequestException(method);
            }
        }

        /// <summary>Тип 1 - строковое свойство пакета, тип 2 - двоичное (в Base64).</summary>
        private int PackProperty(FbConnection connection, NameValueCollection prm, DataSet result)
        {
            DataTable table = new DataTable("PackProperty");
            table.Columns.Add("PropertyValue", typeof(string));
            if (prm["PropertyType"] == "2")
            {
                DataTable bin = Select(connection, "bin",
                    "select BINARYDATA.BINARYDATAVALUE from PACK " +
                    "join BINPROPERTY on BINPROPERTY.PROPERTYGRPID = PACK.PROPERTYGRPID and BINPROPERTY.BINPROPERTYKEY = @KEY and BINPROPERTY.DELFLAG = 0 " +
                    "join BINARYDATA on BINARYDATA.BINARYDATAID = BINPROPERTY.BINARYDATAID " +
                    "where PACK.PACKID = @PACK", "KEY", Int(prm["PropertyKey"]), "PACK", Int(prm["PackID"]));
                foreach (DataRow row in bin.Rows)
                    if (row[0] != DBNull.Value)
                        table.Rows.Add(Convert.ToBase64String((byte[])row[0]));
            }
            else
            {
                DataTable str = Select(connection, "str",
                    "select STRINGS.STRINGVALUE from PACK " +
                    "join STRPROPERTY on STRPROPERTY.PROPERTYGRPID = PACK.PROPERTYGRPID and STRPROPERTY.STRPROPERTYKEY = @KEY and STRPROPERTY.DELFLAG = 0 " +
                    "join STRINGS on STRINGS.STRINGID = STRPROPERTY.STRINGID " +
                    "where PACK.PACKID = @PACK", "KEY", Int(prm["PropertyKey"]), "PACK", Int(prm["PackID"]));
                foreach (DataRow row in str.Rows)
                    table.Rows.Add(row[0].ToString());
            }
            result.Tables.Add(table);
            return Ok;
        }

        /// <summary>
        /// Оценка корзины: сумма позиции по цене ТР и скидка группы клиента карты; пакет без цены
        /// попадает в ServiceMessage.
        /// </summary>
        private int Estimate(FbConnection connection, NameValueCollection prm, string body, DataSet result, out string message)
        {
            message = "DiscountSumByReceipt";
            if (body == null || prm["SAreaID"] == null)
            {
                message = "SAreaID";
                return ParameterAbsent;
            }
            decimal percent = 0;
            if (prm["DCardID"] != null && !TryGetCardPercent(connection, prm["DCardID"], out percent))
            {
                message = "DCardID";
                return WrongCard;
            }

            DataTable sums = new DataTable("DiscountSumByReceipt");
            sums.Columns.Add("PackId", typeof(string));
            sums.Columns.Add("PositionSum", typeof(string));
            sums.Columns.Add("DiscountSum", typeof(string));
            DataTable messages = new DataTable("ServiceMessage");
            messages.Columns.Add("PackId", typeof(string));
            messages.Columns.Add("Message", typeof(string));

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(body);
            foreach (XmlNode item in doc.SelectNodes("/ParamsDataSet/Receipt"))
            {
                string packId = item.SelectSingleNode("PackID").InnerText;
                decimal price, quantity;
                if (!TryGetPrice(connection, Int(prm["SAreaID"]), packId, item.SelectSingleNode("Quantity").InnerText, out price, out quantity))
                {
                    messages.Rows.Add(packId, "Нет цены пакета на точке реализации");
                    continue;
                }
                decimal sum = Math.Round(price * quantity, 0);
                decimal discount = Math.Round(sum * percent / 10000, 0);
                sums.Rows.Add(packId, sum.ToString(commaFormat), discount.ToString(commaFormat));
            }
            result.Tables.Add(sums);
            result.Tables.Add(messages);
            return Ok;
        }

        /// <summary>
        /// Отложенный чек: кассир по паролю, карта (если задана) и позиции по ценам ТР пишутся в
        /// WGINVOICE/WGINVOICEITEM; CheckID - номер записанного чека.
        /// </summary>
        private int PutAside(FbConnection connection, NameValueCollection prm, string body, DataSet result, out string message)
        {
            message = "PutAsideCheck";
            if (body == null || prm["SareaId"] == null || prm["Password"] == null)
            {
                message = "SareaId, Password";
                return ParameterAbsent;
            }
            object cashierId = Scalar(connection, null,
                "select first 1 CASHIERID from CASHIER where CASHIERKEY = @KEY and DELFLAG = 0 and coalesce(CASHIERDISABLED, 0) = 0",
                "KEY", prm["Password"]);
            if (cashierId == null)
            {
                message = "Password";
                return WrongPassword;
            }
            decimal percent;
            if (prm["DiscountCardId"] != null && !TryGetCardPercent(connection, prm["DiscountCardId"], out percent))
            {
                message = "DiscountCardId";
                return WrongCard;
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Body>" + body + "</Body>");
            ArrayList items = new ArrayList();
            foreach (XmlNode item in doc.SelectNodes("/Body/Order/Wares"))
            {
                string packId = item.SelectSingleNode("PackId").InnerText;
                decimal price, quantity;
                if (!TryGetPrice(connection, Int(prm["SareaId"]), packId, item.SelectSingleNode("Quantity").InnerText, out price, out quantity))
                {
                    message = packId;
                    return InternalError;
                }
                items.Add(new object[] { Int(packId), quantity, price });
            }

            using (FbTransaction transaction = connection.BeginTransaction())
            {
                int invoiceId = Convert.ToInt32(Scalar(connection, transaction, "select coalesce(max(INVOICEID), 0) + 1 from WGINVOICE"));
                Scalar(connection, transaction,
                    "insert into WGINVOICE (INVOICEID, SAREAID, CASHIERID, DCARDID, INVOICETIME) values (@ID, @SAREA, @CASHIER, @CARD, @TIME)",
                    "ID", invoiceId, "SAREA", Int(prm["SareaId"]), "CASHIER", cashierId,
                    "CARD", prm["DiscountCardId"], "TIME", DateTime.Now.ToString("yyyyMMddHHmmss"));
                for (int i = 0; i < items.Count; i++)
                {
                    object[] item = (object[])items[i];
                    Scalar(connection, transaction,
                        "insert into WGINVOICEITEM (INVOICEID, ITEMNUM, PACKID, QUANTITY, PACKPRICE) values (@ID, @NUM, @PACK, @QUANT, @PRICE)",
                        "ID", invoiceId, "NUM", i + 1, "PACK", item[0], "QUANT", item[1], "PRICE", item[2]);
                }
                transaction.Commit();

                DataTable check = new DataTable("CheckIDSection");
                check.Columns.Add("CheckID", typeof(int));
                check.Rows.Add(invoiceId);
                result.Tables.Add(check);
            }
            return Ok;
        }

        /// <summary>
        /// Цена пакета на ТР (в копейках, как PACKPRICE) и количество из сохраненного вида Quantity
        /// (штуки для PACKDTYPE 1, иначе тысячные).
        /// </summary>
        private bool TryGetPrice(FbConnection connection, int sAreaId, string packId, string amount, out decimal price, out decimal quantity)
        {
            DataTable table = Select(connection, "price",
                "select PACKPRC.PACKPRICE, PACK.PACKDTYPE from PACK join SAREA on SAREA.SAREAID = @SAREA " +
                "join PACKPRC on PACKPRC.PACKID = PACK.PACKID and PACKPRC.PRCLEVELID = SAREA.PRCLEVELID and PACKPRC.DELFLAG = 0 " +
                "where PACK.PACKID = @PACK and PACK.DELFLAG = 0", "SAREA", sAreaId, "PACK", Int(packId));
            price = 0;
            quantity = decimal.Parse(amount, CultureInfo.InvariantCulture);
            if (table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value)
                return false;
            price = Convert.ToDecimal(table.Rows[0][0]);
            if (Convert.ToInt32(table.Rows[0][1]) != (int)QuaneRen.Globals.Units.Quantity.QuantityTypes.NoWeight)
                quantity /= 1000;
            return true;
        }

        /// <summary>Карта найдена и не заблокирована; процент - скидка группы ее клиента ('%500' = 5 %).</summary>
        private bool TryGetCardPercent(FbConnection connection, string cardId, out decimal percent)
        {
            percent = 0;
            DataTable table = Select(connection, "card",
                "select DISC.DISCVAL from DCARD left join CLNT on CLNT.CLNTID = DCARD.CLNTID " +
                "left join CLNTGRP on CLNTGRP.CLNTGRPID = CLNT.CLNTGRPID left join DISC on DISC.DISCID = CLNTGRP.DISCID " +
                "where DCARD.DCARDID = @CARD and coalesce(DCARD.DELFLAG, 0) = 0 and coalesce(DCARD.LOCKED, 0) = 0",
                "CARD", cardId);
            if (table.Rows.Count == 0)
                return false;
            string value = table.Rows[0][0].ToString().Trim();
            if (value.StartsWith("%"))
                decimal.TryParse(value.Substring(1), NumberStyles.Number, CultureInfo.InvariantCulture, out percent);
            return true;
        }

        /// <summary>Значения - строками, числа с запятой (как их читает MoneyHelper клиента).</summary>
        private static DataTable AsText(DataTable source)
        {
            DataTable table = new DataTable(source.TableName);
            foreach (DataColumn column in source.Columns)
                table.Columns.Add(column.ColumnName, typeof(string));
            foreach (DataRow row in source.Rows)
            {
                object[] values = new object[source.Columns.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = row[i] is decimal ? ((decimal)row[i]).ToString(commaFormat) : row[i].ToString();
                table.Rows.Add(values);
            }
            return table;
        }

        private static int Int(string value)
        {
            if (value == null)
                throw new WebGateBadRequestException("parameter absent");
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        private static FbCommand Command(FbConnection connection, FbTransaction transaction, string sql, object[] args)
        {
            FbCommand command = new FbCommand(sql, connection, transaction);
            for (int i = 0; i + 1 < args.Length; i += 2)
                command.Parameters.AddWithValue("@" + args[i], args[i + 1] ?? DBNull.Value);
            return command;
        }

        private static DataTable Select(FbConnection connection, string name, string sql, params object[] args)
        {
            DataTable table = new DataTable(name);
            using (FbCommand command = Command(connection, null, sql, args))
            using (FbDataAdapter adapter = new FbDataAdapter(command))
                adapter.Fill(table);
            table.TableName = name;
            return table;
        }

        private static object Scalar(FbConnection connection, FbTransaction transaction, string sql, params object[] args)
        {
            using (FbCommand command = Command(connection, transaction, sql, args))
                return command.ExecuteScalar();
        }
    }
}
