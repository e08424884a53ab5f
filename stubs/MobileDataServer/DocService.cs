// Stand-in for the MobileDataServer terminal endpoint: the document service that answers the
// terminal's queries (the data types of the DocServiceProxy operations) from the server database.
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents;
using QuaneRen.MP2003.Globals;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    internal class DocService
    {
        /// <summary>
        /// Data types of the terminal protocol: a query and the type of its reply.
        /// </summary>
        private enum Code
        {
            Error = 0,
            Confirm = 1,
            GetSAUserByUserPswQuery = 3,
            GetSAUserProfileByUserPswQuery = 4,
            GetSAUserPvgByUserPswQuery = 5,
            GetOpenedTasksByUserIDQuery = 6,
            GetDocByDocIDsQuery = 7,
            GetDocHeaderByDocIDsQuery = 8,
            GetDocItemsByDocIDQuery = 9,
            GetDocFirmsByDocIDsQuery = 10,
            GetAllCompanyGrpQuery = 11,
            GetCompanyByDocIDsQuery = 12,
            GetWarehouseByDocIDsQuery = 13,
            PrepareTaskForPDTQuery = 14,
            GetAllGrpQuery = 15,
            GetAllTaxGrpQuery = 16,
            GetAllBarcQuery = 17,
            GetArtByDocIDQuery = 18,
            GetUnitByDocIDQuery = 19,
            GetPackByDocIDQuery = 20,
            GetExbarcByDocIDQuery = 21,
            PostponeTaskPrepareQuery = 22,
            FinishTaskPrepareQuery = 23,
            PostponeTaskData = 24,
            FinishTaskData = 25,
            GetDocByDocNumQuery = 26,
            GetDocSAreaByDocIDsQuery = 27,
            GetSAreaWarehouseByDocIDsQuery = 28,
            CreateUserTaskQuery = 29,
            GetTaskByIDQuery = 30,
            CreateInvoiceByDeliveryOrderQuery = 31
        }

        /// <summary>
        /// The reply type is the query type plus this offset up to GetDocItemsByDocIDQuery's block;
        /// the table below holds them all.
        /// </summary>
        private static readonly int[] resultCodes = {
            0, 0, 0, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61, 62, 63, 64, 65, 66, 67, 68,
            1, 1, 1, 1, 69, 70, 71, 72, 73, 74 };

        private const int finishedTaskStatus = 3;
        private const int invoiceDocType = 2;
        private const int invoiceTaskDocType = 7;

        private ServerDatabase database;

        /// <summary>
        /// The task being sent by the terminal and whether it is finished
        /// </summary>
        private int sendTaskDocID;
        private bool sendTaskFinish;
        private bool sendTaskItemsCleared;

        public DocService(ServerDatabase database)
        {
            this.database = database;
        }

        /// <summary>
        /// Answers one data packet. A failed query is answered with an Error message packet, which the
        /// terminal shows as the operation's result.
        /// </summary>
        public byte[] Process(byte[] packet)
        {
            int operationType = DataCommonPackParser.GetOperationType(packet).Value;
            int dataType = DataCommonPackParser.GetDataType(packet).Value;
            int encoding = new TableDataParser(DataCommonPackParser.Size).GetEncodingType(packet).Value;
            try
            {
                DataTable request = TableParser.GetTable(packet);
                DataTable reply = Answer((Code)dataType, request, DataCommonPackParser.GetIsEof(packet).Value);
                PrepareStrings(reply);
                return new TableParser(new PacketEncoding(encoding)).CreatePacket(new OperationType(operationType),
                    new DataType(resultCodes[dataType]), new PacketCurNumber(0), new PacketIsEof(true), reply);
            }
            catch (Exception error)
            {
                Console.WriteLine(error);
                return MessageDataPackParser.CreatePacket(error.Message, operationType, (int)Code.Error, encoding);
            }
        }

        private DataTable Answer(Code code, DataTable request, bool isEof)
        {
            switch (code)
            {
                case Code.GetSAUserByUserPswQuery:
                    {
                        DataTable users = database.Select("SAUSER", "select * from SAUSER where SAUSERPASSWORD={0} and SAUSERDISABLED=0", Text(request, "SAUSERPASSWORD"));
                        if (users.Rows.Count == 0)
                            throw new Exception("Пользователь с таким паролем не найден");
                        return users;
                    }
                case Code.GetSAUserProfileByUserPswQuery:
                    return database.Select("SAUSERPROFILE", "select * from SAUSERPROFILE where SAUSERPROFILEID in (select SAUSERPROFILEID from SAUSER where SAUSERPASSWORD={0})", Text(request, "SAUSERPASSWORD"));
                case Code.GetSAUserPvgByUserPswQuery:
                    return database.Select("SAUSERPVG", "select * from SAUSERPVG where SAUSERPROFILEID in (select SAUSERPROFILEID from SAUSER where SAUSERPASSWORD={0})", Text(request, "SAUSERPASSWORD"));
                case Code.GetOpenedTasksByUserIDQuery:
                    return database.Select("TASK", "select * from TASK where TASKUSERID={0} and TASKSTATUS=0", Number(request, "SAUSERID"));
                case Code.GetDocByDocIDsQuery:
                    return SelectByDocIDs("LOCALDOC", "select * from LOCALDOC where DOCID in ({0})", request);
                case Code.GetDocHeaderByDocIDsQuery:
                    return SelectByDocIDs("LOCALDOCHEADER", "select * from LOCALDOCHEADER where DOCID in ({0})", request);
                case Code.GetDocItemsByDocIDQuery:
                    return SelectByDocIDs("LOCALDOCITEMS", "select * from LOCALDOCITEMS where DOCID in ({0})", request);
                case Code.GetArtByDocIDQuery:
                    return SelectByDocIDs("ART", "select * from ART where ARTID in (select ARTID from LOCALDOCITEMS where DOCID in ({0}))", request);
                case Code.GetUnitByDocIDQuery:
                    return SelectByDocIDs("UNIT", "select * from UNIT where UNITID in (select UNITID from PACK where ARTID in (select ARTID from LOCALDOCITEMS where DOCID in ({0})))", request);
                case Code.GetPackByDocIDQuery:
                    return SelectByDocIDs("PACK", "select * from PACK where ARTID in (select ARTID from LOCALDOCITEMS where DOCID in ({0}))", request);
                case Code.GetExbarcByDocIDQuery:
                    return SelectByDocIDs("EXBARC", "select * from EXBARC where PACKID in (select PACKID from PACK where ARTID in (select ARTID from LOCALDOCITEMS where DOCID in ({0})))", request);
                case Code.GetDocFirmsByDocIDsQuery:
                    return database.Select("FIRM", "select * from FIRM");
                case Code.GetAllCompanyGrpQuery:
                    return database.Select("COMPANYGRP", "select * from COMPANYGRP");
                case Code.GetCompanyByDocIDsQuery:
                    return database.Select("COMPANY", "select * from COMPANY");
                case Code.GetWarehouseByDocIDsQuery:
                case Code.GetSAreaWarehouseByDocIDsQuery:
                    return database.Select("WAREHOUSE", "select * from WAREHOUSE");
                case Code.GetDocSAreaByDocIDsQuery:
                    return database.Select("SAREA", "select * from SAREA");
                case Code.GetAllGrpQuery:
                    return database.Select("GRP", "select * from GRP");
                case Code.GetAllTaxGrpQuery:
                    return database.Select("TAXGRP", "select * from TAXGRP");
                case Code.GetAllBarcQuery:
                    return database.Select("BARC", "select * from BARC");
                case Code.GetTaskByIDQuery:
                    return SelectByDocIDs("TASK", "select * from TASK where DOCID in ({0})", request);
                case Code.PrepareTaskForPDTQuery:
                    return BlockTask(request);
                case Code.PostponeTaskPrepareQuery:
                case Code.FinishTaskPrepareQuery:
                    sendTaskDocID = Number(request, "DOCID");
                    sendTaskFinish = (code == Code.FinishTaskPrepareQuery);
                    sendTaskItemsCleared = false;
                    return new DataTable("CONFIRM");
                case Code.PostponeTaskData:
                case Code.FinishTaskData:
                    return SaveTaskItems(request, isEof);
                case Code.GetDocByDocNumQuery:
                    {
                        DataTable docs = database.Select("LOCALDOC", "select * from LOCALDOC where DOCTYPE={0} and DOCNUM={1}", Number(request, "DOCTYPE"), Text(request, "DOCNUM"));
                        if (docs.Rows.Count == 0)
                            throw new Exception("Документ не найден");
                        return docs;
                    }
                case Code.CreateUserTaskQuery:
                    return CreateDocument(Number(request, "DOCID"), invoiceTaskDocType, Number(request, "SAUSERID"));
                case Code.CreateInvoiceByDeliveryOrderQuery:
                    return CreateDocument(Number(request, "DOCID"), invoiceDocType, 0);
                default:
                    throw new Exception("Операция не поддерживается: " + code);
            }
        }

        /// <summary>
        /// Blocks the task document for the user's terminal unless another user holds it.
        /// </summary>
        private DataTable BlockTask(DataTable request)
        {
            int docID = Number(request, "DOCID");
            int userID = Number(request, "SAUSERID");
            int blocked = database.Execute("LOCALDOC",
                "update LOCALDOC set BLOCKSAUSERID={0}, BLOCKSTATION={1} where DOCID={2} and (BLOCKSAUSERID is null or BLOCKSAUSERID={0})",
                userID, Text(request, "BLOCKSTATION"), docID);

            DataTable result = new DataTable("RESULT");
            result.Columns.Add("IsBlocked", typeof(bool));
            result.Rows.Add(blocked > 0);
            return result;
        }

        /// <summary>
        /// The collected items replace the task's items on the server; the last portion releases the
        /// task, and closes it when the terminal finishes it.
        /// </summary>
        private DataTable SaveTaskItems(DataTable items, bool isEof)
        {
            if (!sendTaskItemsCleared)
            {
                database.Execute("LOCALDOCITEMS", "delete from LOCALDOCITEMS where DOCID={0}", sendTaskDocID);
                sendTaskItemsCleared = true;
            }
            DataTable stored = database.Select("LOCALDOCITEMS", "select * from LOCALDOCITEMS where DOCID={0}", sendTaskDocID);
            foreach (DataRow row in items.Rows)
            {
                DataRow newRow = stored.NewRow();
                foreach (DataColumn column in stored.Columns)
                    if (items.Columns.Contains(column.ColumnName))
                        newRow[column] = row[column.ColumnName];
                stored.Rows.Add(newRow);
            }
            database.Update(stored);

            if (isEof)
            {
                database.Execute("LOCALDOC", "update LOCALDOC set BLOCKSAUSERID=null, BLOCKSTATION=null where DOCID={0}", sendTaskDocID);
                if (sendTaskFinish)
                    database.Execute("TASK", "update TASK set TASKSTATUS={0} where DOCID={1}", finishedTaskStatus, sendTaskDocID);
            }
            return new DataTable("CONFIRM");
        }

        /// <summary>
        /// A new document of docType made from the source document, its items and header rows; with a
        /// user it also becomes that user's open task.
        /// </summary>
        private DataTable CreateDocument(int sourceDocID, int docType, int userID)
        {
            DataTable docs = database.Select("LOCALDOC", "select * from LOCALDOC where DOCID={0}", sourceDocID);
            if (docs.Rows.Count == 0)
                throw new Exception("Документ " + sourceDocID + " не найден");

            int docID = database.NextID("LOCALDOC", "DOCID");
            DataRow doc = docs.NewRow();
            doc.ItemArray = docs.Rows[0].ItemArray;
            doc["DOCID"] = docID;
            doc["PARENTDOCID"] = sourceDocID;
            doc["DOCTYPE"] = docType;
            doc["DOCNUM"] = docID.ToString();
            doc["DOCDATE"] = DateTimeHelper.ToLogDate(DateTime.Now);
            doc["BLOCKSAUSERID"] = DBNull.Value;
            doc["BLOCKSTATION"] = DBNull.Value;
            docs.Rows.Add(doc);
            docs.Rows[0].AcceptChanges();
            database.Update(docs);

            DataTable items = database.Select("LOCALDOCITEMS", "select * from LOCALDOCITEMS where DOCID={0}", sourceDocID);
            foreach (DataRow item in items.Rows)
            {
                item.SetAdded();
                item["DOCID"] = docID;
            }
            database.Update(items);

            // The header rows (firm, VAT, ...) come along; a task gets its author, the user who makes it
            DataTable headers = database.Select("LOCALDOCHEADER", "select * from LOCALDOCHEADER where DOCID={0} and FIELDKEY<>{1}", sourceDocID, (int)DocumentHeaderKey.Owner);
            foreach (DataRow header in headers.Rows)
            {
                header.SetAdded();
                header["DOCID"] = docID;
            }
            if (userID != 0)
                headers.Rows.Add(docID, (int)DocumentHeaderKey.Owner, userID.ToString());
            database.Update(headers);

            if (userID != 0)
            {
                DataTable tasks = database.Select("TASK", "select * from TASK where DOCID={0}", docID);
                DataRow task = tasks.NewRow();
                task["DOCID"] = docID;
                task["TASKUSERID"] = userID;
                task["TASKUSERFULLNAME"] = database.Select("SAUSER", "select SAUSERNAME from SAUSER where SAUSERID={0}", userID).Rows[0][0];
                task["TASKDATE"] = DateTimeHelper.ToLogDate(DateTime.Now);
                task["TASKSTATUS"] = 0;
                tasks.Rows.Add(task);
                database.Update(tasks);
            }

            DataTable result = new DataTable("RESULT");
            result.Columns.Add("DOCID", typeof(int));
            result.Rows.Add(docID);
            return result;
        }

        /// <summary>
        /// The document IDs of the request become the parameters of the query's list.
        /// </summary>
        private DataTable SelectByDocIDs(string tableName, string query, DataTable request)
        {
            object[] ids = new object[request.Rows.Count];
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = Convert.ToInt32(request.Rows[i]["DOCID"]);
                names[i] = "{" + i + "}";
            }
            return database.Select(tableName, string.Format(query, string.Join(",", names)), ids);
        }

        private static int Number(DataTable request, string column)
        {
            return Convert.ToInt32(request.Rows[0][column]);
        }

        private static string Text(DataTable request, string column)
        {
            return Convert.ToString(request.Rows[0][column]).Trim();
        }

        /// <summary>
        /// The packet stores strings with a fixed length, which must be set on every text column.
        /// </summary>
        internal static void PrepareStrings(DataTable table)
        {
            foreach (DataColumn column in table.Columns)
            {
                if (column.DataType != typeof(string))
                    continue;
                int length = 1;
                foreach (DataRow row in table.Rows)
                    if (!(row[column] is DBNull))
                        length = Math.Max(length, ((string)row[column]).Length);
                column.MaxLength = length;
            }
        }
    }
}
