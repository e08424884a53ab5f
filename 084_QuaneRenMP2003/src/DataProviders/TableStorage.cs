/*
 * Wraps a DataTable so it can be read in batches, with the same object acting as reader and
 * stream. OpenReadStream resets the position and marks the stream open. ReadRecords hands out
 * consecutive rows until the table runs out. FinishReading closes the stream so it can be opened
 * again. Opening twice without FinishReading, or reading while closed, logs an error and throws
 * MPException.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders
{
    /// <summary>
    /// Summary description for TableStorage.
    /// </summary>
    public class TableStorage : ITableReadStream, ITableReader
    {
        private DataTable tableStorage;

        private bool isReadStreamOpened = false;
        private int index;

        public TableStorage(DataTable tableStorage)
        {
            this.tableStorage = tableStorage;
        }

        public DataTable Table
        {
            get { return tableStorage; }
        }

        #region ITableReader members

        public ITableReadStream OpenReadStream()
        {
            this.CheckAction(String.Format(Globals.CultureStrings.ErrOpenTableRS, tableStorage.TableName));
            index = 0;
            isReadStreamOpened = true;
            return this;
        }

        #endregion

        #region ITableReadStream members

        public DataTable ReadRecords(int maxRecCount, out bool isEof)
        {
            if(!IsReadStreamOpened())
            {
                string msg = String.Format(String.Format(Globals.CultureStrings.ErrRSNotOpen, tableStorage.TableName));
                Log.Write(msg, Log.MessageType.ERROR, this);
                throw new MPException(msg);
            }

            isEof = false;

            // Clone copies only the schema, so each batch is a new table holding just the rows
            // imported below.
            DataTable resultTable = tableStorage.Clone();

            // isEof becomes true only when the end is reached inside this loop. With 4 rows and
            // maxRecCount 2, calls return 2, 2 and then 0 rows, and only the last sets isEof. A
            // maxRecCount of zero or less returns an empty table with isEof false.
            for (int c_i = 0; c_i < maxRecCount; ++c_i)
            {
                if (index >= tableStorage.Rows.Count)
                {
                    isEof = true;
                    return resultTable;
                }

                resultTable.ImportRow(tableStorage.Rows[index]);
                index ++;
            }
            
            return resultTable;
        }

        public void FinishReading()
        {
            isReadStreamOpened = false;
        }

        public bool IsReadStreamOpened()
        {
            return isReadStreamOpened;
        }

        #endregion

        #region Protected methods
        protected virtual void CheckAction(string errMsg)
        {
            if (this.IsReadStreamOpened())
            {
                string msg = errMsg + Globals.CultureStrings.RSAlreadyOpen;
                Log.Write(msg, Log.MessageType.ERROR, this);
                throw new MPException(msg);
            }
        }
        #endregion
    }
}
