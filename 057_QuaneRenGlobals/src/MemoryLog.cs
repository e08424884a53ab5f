/*
 * Keeps the most recent log entries in memory up to a maximum count, dropping the oldest as new
 * ones arrive. Write, the MaxRowsCount setter, Close and LogItems all lock on the list, so readers
 * get a snapshot array while writers keep appending.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.Globals
{
    public  class MemoryLog: ILogWriter
    {
        private int maxRowsCount;
        private List<LogItem> list;
        
        public MemoryLog(int maxRowsCount)
        {
            if (maxRowsCount < 0)
            {
                throw new ArgumentOutOfRangeException("maxRowsCount is negative");
            }
            this.maxRowsCount = maxRowsCount;
            // The initial capacity is a third of the maximum, e.g. 300 for a limit of 900; the
            // list still grows up to the limit as needed.
            this.list = new List<LogItem>(maxRowsCount / 3); 
        }
      

        public int MaxRowsCount
        {
            get
            {
                return this.maxRowsCount;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("maxRowsCount is negative");
                }
                lock (this.list)
                {
                    this.maxRowsCount = value;

                    // Lowering the limit trims from the front, where the oldest entries are, until
                    // the count fits; raising it keeps everything.
                    while (this.list.Count > this.maxRowsCount)
                    {
                        this.list.RemoveAt(0);
                    }
                }

            }
        }


        #region ILogWriter Members


        public void Write(Log.MessageType inputLogLevel, 
                          string methodName, 
                          string fileName, 
                          int lineNumber, 
                          string message, 
                          System.Reflection.Assembly asmCalledFrom, 
                          object extInfo)
        {
            LogItem item = new LogItem();
            item.AssemblyName = asmCalledFrom.GetName().ToString();
            item.AssemblyVersion = asmCalledFrom.GetName().Version;
            item.EventTime = DateTime.Now;
            item.FileName = fileName;
            item.LineNumber = lineNumber;
            item.ManagedThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
            item.Message = message;
            item.MessageType = inputLogLevel;
            item.MethodName = methodName;

            lock (this.list)
            {
                this.list.Add(item);

                // One removal is enough because each Write adds a single item and the setter trims
                // on every change of the limit. With a limit of 0, each new item is removed at
                // once.
                if (this.list.Count > this.maxRowsCount)
                {
                    this.list.RemoveAt(0);
                }

            }


        }		
        
        /// <summary>
        /// Close empties the buffer, but the writer stays usable and later writes fill it again.
        /// </summary>
        public void Close()
        {
            lock (this.list)
            {
                this.list.Clear();
            }
        }

        public void SplitLog()
        {
            
        }

        #endregion

        public LogItem[] LogItems 
        { 
            get 
            {
                lock (this.list)
                {
                    return this.list.ToArray();
                }
            }
        }
    }

 
}
