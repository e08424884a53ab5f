/*
 * Appends tab-separated log lines to a file whose name always ends in .log. When the file reaches
 * a size limit it is renamed to a timestamped name, and renamed files older than a set number of
 * days can be deleted. Write, Close and SplitLog take the same syncRoot lock around the shared
 * StreamWriter. Write flushes every line, so the on-disk length that drives SplitLogIfNeeded stays
 * current. Splitting closes the writer, moves the file and reopens a fresh one at the original
 * path.
 */
using System;
using System.IO;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Логгирование приложения в файл
    /// Thread Safe
    /// </summary>
    public class FileLog : ILogWriter
    {
        /// <summary>
        /// 10 × 1024 × 1024 = 10,485,760 bytes.
        /// </summary>
        private static readonly int defaultLogMaxSize = 10 * 1024 * 1024; //10 Mb
        StreamWriter fileStream;
        readonly object syncRoot = new object();
        string logFileName;
        int? logSavePeriodDays;

        public FileLog()
            : this(EnvironmentFactory.Instance.SysEnvironment.DefaultLogName, defaultLogMaxSize)
        {
        }
        
        public FileLog(string logFileName)
            : this(logFileName, defaultLogMaxSize)
        {
        }

        public FileLog(int logMaxSize)
            : this(EnvironmentFactory.Instance.SysEnvironment.DefaultLogName, logMaxSize)
        {
        }

        int logMaxSize = defaultLogMaxSize;

        public FileLog(string logFileName, int logMaxSize)
        {
            // Zero is rejected too, since a limit of 0 would split the file after every line.
            if (logMaxSize <= 0)
            {
                throw new System.ArgumentException(CultureStrings.LogMaxSizeIsNegative);
            }

            this.logFileName = logFileName;
            this.logMaxSize = logMaxSize;

            string fileExtension = Path.GetExtension(this.logFileName);

            // The comparison is exact, so "app.txt" becomes "app.txt.log" and "app.LOG" becomes
            // "app.LOG.log".
            if (fileExtension != ".log")
            {
                this.logFileName += ".log";
            }

            Open();

            // A file left over from an earlier run that already exceeds the limit is rolled over
            // before the first write.
            SplitLogIfNeeded();
        }

        /// <summary>
        /// Возвращает или задает срок хранения старых логов в днях
        /// </summary>
        public int? LogSavePeriodDays
        {
            get
            {
                return logSavePeriodDays;
            }
            set
            {
                logSavePeriodDays = value;
                // Setting a period deletes expired rolled files at once instead of waiting for the
                // next split, and null turns cleanup off.
                RemoveOldLog();
            }
        }

        /// <summary>
        /// Запись в файл, THREAD SAFE
        /// </summary>
        /// <param name="inputLogLevel">Input log levels</param>
        /// <param name="methodName">The name of the calling method</param>
        /// <param name="fileName">Source file name - compile time</param>
        /// <param name="lineNumber">Line number - compile time</param>
        /// <param name="message">Writed message</param>
        /// <param name="asmCalledFrom">from which assembly it is logged</param>
        /// <param name="extInfo">extInfo informaiton</param>
        public void Write(Log.MessageType inputLogLevel, string methodName, string fileName,
                          int lineNumber, string message, System.Reflection.Assembly asmCalledFrom,
                          object extInfo)
        {
            try
            {
                // StatInfo messages are dropped before the lock is taken.
                if (!LogLevelSupported(inputLogLevel))
                {
                    return;
                }
                lock (syncRoot)
                {
                    int currentProcessID = -1;
                    currentProcessID = System.Threading.Thread.CurrentThread.ManagedThreadId;

                    // Fields in order: level, local time, assembly name, assembly version, method,
                    // file:line, message, OS, runtime version, then the managed thread id and the
                    // environment's newline.
                    string str = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}:{6}\t{7}\tOS {8}\t.NET {9}\t{10},{11}",
                        inputLogLevel, DateTime.Now, asmCalledFrom.GetName(), asmCalledFrom.GetName().Version,
                        methodName, fileName, lineNumber, message,
                        System.Environment.OSVersion, System.Environment.Version,
                        currentProcessID, EnvironmentFactory.Instance.SysEnvironment.NewLine);

                    fileStream.Write(str);

                    fileStream.Flush();
                    // This runs inside the lock, and C# locks are re-entrant, so SplitLog and
                    // Close can take syncRoot again on the same thread.
                    SplitLogIfNeeded();
                }
            }
            catch (Exception)
            {
                //Error happens, when log is splitting.
            }
        }	// end Write

        /// <summary>
        /// Закрывает лог
        /// </summary>
        public void Close()
        {
            // After Close the writer is null, so SplitLogIfNeeded returns early until Open runs
            // again.
            if (fileStream != null)
            {
                lock (syncRoot)
                {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream = null;
                }
            }
        }

        /// <summary>
        /// Разбивает лог
        /// </summary>
        public void SplitLog()
        {
            lock (syncRoot)
            {
                RemoveOldLog();

                // An empty file is never rolled over.
                if (LogSize == 0)
                {
                    return;
                }

                Close();
                try
                {
                    // The destination name carries a yyyyMMddHHmmss stamp, so logs/app.log moves
                    // to logs/app_<stamp>.log.
                    File.Move(logFileName, GetSplittedFileName());
                    // The lock is held through this pause, so the next split on this instance
                    // starts at least 1.5 s later. Its second-resolution stamp therefore differs,
                    // and File.Move does not meet an existing name.
                    System.Threading.Thread.Sleep(1500);
                }
                finally
                {
                    // Opening in finally reopens the writer at the original path even when the
                    // move throws.
                    Open();
                }
            }
        }

        /// <summary>
        /// Открывает лог
        /// </summary>
        void Open()
        {
            fileStream =
                new StreamWriter(
                    File.Open(logFileName, FileMode.Append, FileAccess.Write, FileShare.Read),
                    System.Text.Encoding.GetEncoding(EnvironmentFactory.Instance.SysEnvironment.DefaultLogCodePage)
                    );
        }

        long LogSize
        {
            get
            {
                FileInfo fileInfo = new FileInfo(logFileName);
                return Convert.ToInt64(fileInfo.Length);
            }
        }

        #region Private Methods

        /// <summary>
        /// Удаляет устаревшие логи в директории
        /// </summary>
        void RemoveOldLog()
        {
            if (!logSavePeriodDays.HasValue)
                return;

            try
            {
                string logDirectory = Path.GetDirectoryName(logFileName);
                string searchMask = GetSplittedFileSearchMask();
                string[] logFiles = Directory.GetFiles(logDirectory, searchMask);
                DateTime currentDateTime = DateTime.Now;
                foreach (string filePath in logFiles)
                {
                    // Age is measured from each file's last write time, and a file exactly N days
                    // old is deleted.
                    if ((currentDateTime - File.GetLastWriteTime(filePath)).TotalDays >= logSavePeriodDays.Value)
                        File.Delete(filePath);
                }

            }
            catch (IOException)
            {
                //Wait for some another try 
            }
            catch (FormatException)
            {
                //Wait for some another try
            }
        }

        /// <summary>
        /// Проверяет размер файлы лога, и разбивает на части при превышении максимального размера файла
        /// </summary>
        void SplitLogIfNeeded()
        {
            try
            {
                if (fileStream == null)
                {
                    return;
                }

                // if current file size is less than maximum splitting no need
                if (LogSize < logMaxSize)
                    return;

                SplitLog();
            }
            catch (IOException)
            {
                //split will be just skipped.
            }
            catch (FormatException)
            {
                //split will be just skipped.
            }
        }

        bool LogLevelSupported(Log.MessageType inputLogLevel)
        {
            if (inputLogLevel == Log.MessageType.StatInfo)
            {
                return false;
            }
            return true;
        }

        string GetSplittedFileSearchMask()
        {
            // Stripping two extensions gives the base name. For "logs/app.txt.log" this yields
            // "app", additionalExt ".txt" and ext ".log", so the mask is "app_*.txt.log". For
            // "logs/app.log" additionalExt is empty and the mask is "app_*.log".
            string filename = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(logFileName));
            string ext = Path.GetExtension(logFileName);
            string additionalExt = Path.GetExtension(logFileName.Substring(0, logFileName.Length - ext.Length));

            return string.Format("{0}_*{1}{2}",filename,additionalExt,ext);
        }

        string GetSplittedFileName()
        {
            string directoryName = Path.GetDirectoryName(logFileName);
            string extension = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(logFileName));
            string ext = Path.GetExtension(logFileName);
            string additionalExt = Path.GetExtension(logFileName.Substring(0, logFileName.Length - ext.Length));

            // A separator is appended only when a directory is present and lacks one, so a bare
            // file name puts the rolled file in the current directory.
            if (!string.IsNullOrEmpty(directoryName) && directoryName[directoryName.Length - 1] != Path.DirectorySeparatorChar)
            {
                directoryName += Path.DirectorySeparatorChar.ToString();
            }

            return string.Format(
                "{0}{1}_{2}{3}{4}",
                directoryName, extension, DateTimeHelper.ToLogDate(DateTime.Now), additionalExt, ext);
        }

        #endregion
    }
}
