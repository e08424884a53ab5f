/*
 * Translates between Client entities and a client DataTable in both directions. A static
 * constructor builds one template table with the client columns plus the delete-flag and
 * update-number columns. CreateTable copies that template and fills a single row from a Client,
 * while CreateFromRow reads a row back into a new Client. Empty or NULL optional columns leave
 * properties unset on read, and unset properties become DBNull on write.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using Clnt = QuaneRen.MP2003.Globals.SyncConst.Clnt;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    public static class ClientMapper
    {
        /// <summary>
        /// Empty schema template shared by every CreateTable call; it is only ever copied and never
        /// receives rows itself.
        /// </summary>
        private static DataTable clientTable;

        static ClientMapper()
        {
            clientTable = new DataTable(Clnt.TableName);
            clientTable.Columns.Add(Clnt.ClntID, typeof(Int32));
            clientTable.Columns.Add(Clnt.ClntGrpID, typeof(Int32));
            clientTable.Columns.Add(Clnt.CompanyID, typeof(Int32));
            clientTable.Columns.Add(Clnt.ClntName, typeof(String));
            clientTable.Columns.Add(Clnt.ClntBirthday, typeof(String));
            clientTable.Columns.Add(Clnt.IsLocked, typeof(Int32));
            clientTable.Columns.Add(Clnt.PropertyGrpId, typeof(Int32));
            clientTable.Columns.Add(Clnt.PrimaryEmail, typeof(String));
            clientTable.Columns.Add(Clnt.PrimaryPhone, typeof(String));
            clientTable.Columns.Add(Globals.SyncConst.DelFlagField, typeof(Int32));
            clientTable.Columns.Add(Globals.SyncConst.UpdateNumField, typeof(Int32));
        }

        /// <summary>
        /// The constructor receives the loader alongside the id and group id; company, birthday,
        /// email and phone are set only when their columns hold a non-empty value.
        /// </summary>
        public static Client CreateFromRow(DataRow clientRow, IClientLoader clientLoader)
        {
            Client client = new Client(Convert.ToInt32(clientRow[Clnt.ClntID]), Convert.ToInt32(clientRow[Clnt.ClntGrpID]), clientLoader);
            client.ClientName = clientRow[Clnt.ClntName].ToString();
            client.Locked = DataMapperHelper.DbDataToBool(clientRow[Clnt.IsLocked]);
            client.UpdateNumber = Convert.ToInt32(clientRow[SyncConst.UpdateNumField]);
            
            if (!Convert.IsDBNull(clientRow[Clnt.CompanyID]) && clientRow[Clnt.CompanyID].ToString() != String.Empty)
            {
                client.CompanyId = Convert.ToInt32(clientRow[Clnt.CompanyID]);
            }

            if (!Convert.IsDBNull(clientRow[Clnt.ClntBirthday]) && clientRow[Clnt.ClntBirthday].ToString() != String.Empty)
            {
                String logDateString = clientRow[Clnt.ClntBirthday].ToString();
                // A birthday string that fails the format check is ignored rather than throwing,
                // so the client is left without a birthday.
                if (DateTimeHelper.IsFormatCorrect(logDateString))
                {
                    client.ClientBirthday = DateTimeHelper.LogToDate(logDateString);
                }
            }

            if (!Convert.IsDBNull(clientRow[Clnt.PrimaryEmail]) && clientRow[Clnt.PrimaryEmail].ToString() != String.Empty)
            {
                client.Email = Convert.ToString(clientRow[Clnt.PrimaryEmail]);
            }
            if (!Convert.IsDBNull(clientRow[Clnt.PrimaryPhone]) && clientRow[Clnt.PrimaryPhone].ToString() != String.Empty)
            {
                client.Phone = Convert.ToString(clientRow[Clnt.PrimaryPhone]);
            }

            return client;
        }

        /// <summary>
        /// Returns a new table containing exactly one row for the client, with delflagValue written
        /// to the delete-flag column; a null client throws ArgumentNullException.
        /// </summary>
        public static DataTable CreateTable(Client client, Int32 delflagValue)
        {
            if (client == null)
            {
                throw new ArgumentNullException("client");
            }

            // Copying the template keeps the shared static table empty, so each call returns an
            // independent table.
            DataTable resultTable = clientTable.Copy();
            DataRow row = resultTable.NewRow();
            row[Clnt.ClntID] = client.ClientID;
            row[Clnt.ClntGrpID] = client.ClientGroupID;
            if (client.CompanyId.HasValue)
            {
                row[Clnt.CompanyID] = client.CompanyId.Value;
            }
            else
            {
                row[Clnt.CompanyID] = DBNull.Value;
            }
            row[Clnt.ClntName] = client.ClientName;
            if (client.ClientBirthday.HasValue)
            {
                // The birthday column is typed String, so the date is converted with ToLogDate
                // before storing.
                row[Clnt.ClntBirthday] = DateTimeHelper.ToLogDate(client.ClientBirthday.Value);
            }
            else
            {
                row[Clnt.ClntBirthday] = DBNull.Value;
            }
            // Email and phone are written as given when non-null, so an empty string is stored as
            // empty rather than NULL; CreateFromRow skips both on read.
            if (client.Email != null)
            {
                row[Clnt.PrimaryEmail] = client.Email;
            }
            else
            {
                row[Clnt.PrimaryEmail] = DBNull.Value;
            }
            if (client.Phone != null)
            {
                row[Clnt.PrimaryPhone] = client.Phone;
            }
            else
            {
                row[Clnt.PrimaryPhone] = DBNull.Value;
            }
            // Locked is stored as the integer 1 or 0 to match the Int32 column.
            row[Clnt.IsLocked] = client.Locked ? 1 : 0;
            row[Globals.SyncConst.DelFlagField] = delflagValue;
            row[Globals.SyncConst.UpdateNumField] = client.UpdateNumber;
            resultTable.Rows.Add(row);

            return resultTable;
        }
    }
}
