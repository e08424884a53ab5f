/*
 * Static logger that filters each message by a level configured per calling assembly and passes it
 * to registered writers. The static constructor runs Init, which loads per-assembly levels from
 * asmSettings.xml into a DataSet and registers one FileLog. Each public Write records the calling
 * assembly and hands off to a WriteMessage overload. For text, that overload reads the caller's
 * frame from the stack; for an exception, it flattens the inner chain. SaveToLog then cleans the
 * strings, compares levels and writes to every writer or only to the requested writer types. IO,
 * format and XML failures are swallowed, so logging never throws to callers.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Data;
using System.Reflection;

namespace QuaneRen.Globals
{
	public class Log
	{
		/// <summary>
		/// Lower values are more severe. SaveToLog keeps a message only when its value is at or
		/// below the configured level, so the numbers decide filtering, not the names.
		/// </summary>
		public enum MessageType
		{
			/// <summary>
			/// SaveToLog drops this whatever level is configured.
			/// </summary>
			Ignore = 0,
			// Names that callers of other versions use. A plain synonym is an alias of its level;
			// any other name has a value of its own next to the level it belongs with, so that it
			// passes the configured levels exactly as that level does.
			Alert = 1,
			Critical = 3,
			critical = Critical,
			Stop = 4,
			Fault = 5,
			Failure = 6,
			Exception = 7,
			Error = 10,
			ERROR = Error,
			SecurityFail = 11,
			NoPermission = 12,
			PermissionViolation = 13,
			Permission = 14,
			NotifyAdministrator = 15,
			Exclamation = 17,
			Warning = 20,
			WARNING = Warning,
			Warn = Warning,
			IMPORTANT = 21,
			Notice = 22,
			Notification = 23,
			Event = 24,
			Message = 25,
			APIInformation = 28,
			/// <summary>
			/// With Info (30) configured, Warning (20) and Notice (22) are written, while Debug
			/// (40) and Trace (50) are dropped.
			/// </summary>
			Info = 30,
			Information = Info,
			Service = 35,
			DEVICE = 36,
			SocketServer = 37,
			CashDeskDataBaseSync = 38,
			Debug = 40,
			DebugMessage = Debug,
			Trace = 50,
			/// <summary>
			/// Skips the level check, so it is written at any configured level even though it is
			/// the highest value.
			/// </summary>
			StatInfo = 100
		}

		private const string settFileName = "asmSettings.xml";
		private const string settTableName = "AsmSettings";
		private const string settPKName = "AsmName";
		/// <summary>
		/// SaveToLog casts this column's cell straight to MessageType, so the cell must hold an
		/// integer.
		/// </summary>
		private const string settPKlogLevel = "LogLevel";
		/// <summary>
		/// Null when there is no settings file; every assembly then gets the default level Message
		/// (25).
		/// </summary>
		private static DataSet settingsSet = null;

		/// <summary>
		/// Runs before any static member is used, so the writer list and settings exist before the
		/// first Write.
		/// </summary>
		static Log()
		{
			Init();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void LoadSettings()
		{
			try
			{
				string settPath = EnvironmentFactory.Instance.SysEnvironment.BaseDirectory + settFileName;
				if(File.Exists(settPath))
				{
					DataSet loadedSet = new DataSet();
					lock(loadedSet)
                    {
						// ReadSchema takes the schema from the file itself. That schema must give
						// the AsmSettings table a primary key, because SaveToLog finds rows with
						// Rows.Find.
						loadedSet.ReadXml(settPath, XmlReadMode.ReadSchema);
					}
					// Assigned only after a complete read, so a read that throws leaves the
					// earlier settings in use.
					settingsSet = loadedSet;
				}
				else
				{
					// A removed file clears the settings, returning every assembly to the default
					// level.
					if(settingsSet != null)
						lock(settingsSet) { settingsSet = null; }
				}
			}
			catch (System.IO.IOException)
			{
			}
			catch (System.FormatException)
			{
			}
			catch (System.Xml.XmlException)
			{
			}
		}

		/// <summary>
		/// Registered writers. A message with no writer types named goes to all of them, and every
		/// traversal or change locks this list.
		/// </summary>
		private static ArrayList logWriters;

		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void Init()
		{
			try
            {
				// WriteMessage calls Init every time, but Init builds the list only while it is
				// null. After ClearWritersList the list is empty rather than null, so the FileLog
				// is not added back.
				if (logWriters == null)
				{
					LoadSettings();
					logWriters = new ArrayList();
					logWriters.Add(new FileLog());
				}
			}
			catch (IOException)
			{
			}
			catch (FormatException )
			{
			}

		}

		/// <summary>
		/// Synchronized on a static method locks the Log type, so this method, Init and
		/// LoadSettings never overlap. The lock on logWriters also orders it against the list
		/// methods, which take only that lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static void SaveToLog(MessageType inputLogLevel, string methodName, string fileName, int lineNumber, string message, Assembly asmCalledFrom, object objectCaller, Type[] writers)
		{
			if (logWriters == null)
				return;


			lock (logWriters)
			{
				try
			    {
					// Format output strings.
					methodName = FormatLogString(methodName);
					fileName = FormatLogString(fileName);
					message = FormatLogString(message);
					// Get Log level
					MessageType curLogLevel = MessageType.Message; // default
					if (settingsSet != null)
                    {
						lock(settingsSet)
						{
							DataRowCollection settingRows = settingsSet.Tables[settTableName].Rows;
							// The key is the simple name of the assembly that called Write. A
							// missing table, a null cell or a value that cannot become MessageType
							// throws outside the caught types. That exception ends in
							// WriteMessage's catch-all, so the message is dropped.
							string key = asmCalledFrom.GetName().Name;
							DataRow settingRow = settingRows.Find(key);
							if(settingRow != null)
							{
								curLogLevel =  (MessageType)settingRow[settPKlogLevel];
							}
						}
					}
					// Example: with Warning (20) configured, Info (30) returns because 20 < 30.
					// Error (10) goes on, and StatInfo goes on at any level.
					if (((inputLogLevel != MessageType.StatInfo)&&(curLogLevel < inputLogLevel)) || (inputLogLevel == MessageType.Ignore))
						return;
					// write message in file(s)
					if (writers == null || writers.Length == 0)
					{
						foreach (ILogWriter logWriter in logWriters)
						{
							logWriter.Write(inputLogLevel, methodName, fileName, lineNumber, message, asmCalledFrom, objectCaller);
						}
					}
					else
					{
						// Each type is matched to a writer of exactly that runtime type. A type
						// with no registered writer is skipped, and a type listed twice is written
						// twice.
						foreach (Type writeType in writers)
						{
							ILogWriter logWriter = GetLogWriter(writeType);
							if (logWriter != null)
							{
								logWriter.Write(inputLogLevel, methodName, fileName, lineNumber, message, asmCalledFrom, objectCaller);
							}
						}
					}
				}
				catch (IOException )
				{
				}
				catch (FormatException )
				{
				}
			}
		}

		private static ILogWriter GetLogWriter(Type type)
		{
			// The caller already holds this lock; Monitor locks are re-entrant, so taking it again
			// does not block.
			lock (logWriters)
            {
				foreach (ILogWriter logWriter in logWriters)
				{
					if (logWriter.GetType() == type)
					{
						return logWriter;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Flattens text to one line so that each entry stays on a single line; null becomes an
		/// empty string.
		/// </summary>
		private static string FormatLogString(string val)
		{
			if (val == null)
				return "";
			// The environment's line ending is replaced first, so a two-character ending becomes
			// one space. Lone \r and \n then become one space each. Example: a\r\nb\tc becomes "a
			// b   c".
			val = val.Replace(EnvironmentFactory.Instance.SysEnvironment.NewLine, " ");
			val = val.Replace('\r', ' ');
			val = val.Replace('\n', ' ');
			val = val.Replace("\t", "   ");
			return val;
		}

		private static void WriteMessage(string message, MessageType messageType, object objectCaller, Type[] writers, Assembly callingAssembly)
		{
			try
			{
				// Get caller method info.
				StackTrace stackTrace = new StackTrace(true);
				Init();
				// Frame 0 is this method, frame 1 the public Write and frame 2 its caller. A Write
				// must therefore call this method directly, or the wrong frame is logged. Without
				// debug symbols the file name is null and the line is 0.
				if (stackTrace.FrameCount > 2)
				{
					StackFrame stackFrame = stackTrace.GetFrame(2);
					string methodName = stackFrame.GetMethod().ToString();
					string fileName = stackFrame.GetFileName();
					int lineNumber = stackFrame.GetFileLineNumber();

					// Write log.
					SaveToLog(messageType, methodName, fileName, lineNumber, message, callingAssembly, objectCaller, writers);
				}
				else
				{
					// With too few frames the caller is unknown, so "?" placeholders are logged.
					SaveToLog(messageType, "?", "?", 0, message, callingAssembly, objectCaller, writers);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A null error throws inside the try and is swallowed, so nothing is written.
		/// </summary>
		private static void WriteMessage(Exception error, MessageType messageType, object objectCaller, Type[] writers, Assembly callingAssembly)
		{
			try
			{
				Init();
				int innerLevel = 1;
				Exception tmp = error;
				string message = String.Format("Exception type: {0}. {1}", error.GetType(), error.Message);
				string stackTrace = String.Format("Exception type: {0}. {1}", error.GetType(), error.StackTrace);
				// Each inner exception adds a numbered part to both texts. Example: one inner
				// exception gives "Exception type: A. outer text Inner#1 exception type: B. inner
				// text".
				while(tmp.InnerException != null)
				{
					message += String.Format(" Inner#{0} exception type: {1}. {2}", innerLevel, tmp.InnerException.GetType(), tmp.InnerException.Message);
					stackTrace += String.Format(" Inner#{0} exception type: {1}. {2}", innerLevel, tmp.InnerException.GetType(), tmp.InnerException.StackTrace);
					tmp = tmp.InnerException;
					innerLevel++;
				}
				SaveToLog(messageType, EnvironmentFactory.Instance.SysEnvironment.GetTargetSiteName(error), stackTrace, 0, message, callingAssembly, objectCaller, writers);
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// GetCallingAssembly is called in each public Write so that it names the assembly that
		/// called Log. Called inside WriteMessage, it would name this assembly, and the level
		/// lookup would use the wrong key.
		/// </summary>
		public static void Write(string message, MessageType messageType, object objectCaller)
		{
			WriteMessage(message, messageType, objectCaller, null, Assembly.GetCallingAssembly());
		}

		public static void Write(string message, MessageType messageType, object objectCaller, Type[] writers)
		{
			WriteMessage(message, messageType, objectCaller, writers, Assembly.GetCallingAssembly());
		}

		public static void Write(Exception error, object objectCaller, Type[] writers)
		{
			WriteMessage(error, MessageType.Error, objectCaller, writers, Assembly.GetCallingAssembly());
		}

		public static void Write(Exception error, object objectCaller)
		{
			WriteMessage(error, MessageType.Error, objectCaller, null, Assembly.GetCallingAssembly());
		}

		public static void Write(MessageType messageType, object objectCaller, Type[] writers)
		{
			WriteMessage("", messageType, objectCaller, writers, Assembly.GetCallingAssembly());
		}

		public static void Write(MessageType messageType, object objectCaller)
		{
			WriteMessage("", messageType, objectCaller, null, Assembly.GetCallingAssembly());
		}

		public static void Write(Exception error, MessageType messageType, object objectCaller)
		{
			WriteMessage(error, messageType, objectCaller, null, Assembly.GetCallingAssembly());
		}

		public static void Write(Exception error, MessageType messageType, object objectCaller, Type[] writers)
		{
			WriteMessage(error, messageType, objectCaller, writers, Assembly.GetCallingAssembly());
		}

		public static void Write(Exception error)
		{
			WriteMessage(error, MessageType.Error, null, null, Assembly.GetCallingAssembly());
		}

		public static void Write(Exception error, MessageType messageType)
		{
			WriteMessage(error, messageType, null, null, Assembly.GetCallingAssembly());
		}

		/// <summary>
		/// Settles Write(ex, type, null), which would otherwise fit both the caller and the writers overloads.
		/// </summary>
		public static void Write(Exception error, MessageType messageType, Type[] writers)
		{
			WriteMessage(error, messageType, null, writers, Assembly.GetCallingAssembly());
		}

		public static void Write(string message, MessageType messageType)
		{
			WriteMessage(message, messageType, null, null, Assembly.GetCallingAssembly());
		}

		public static void Write(MessageType messageType, string message)
		{
			WriteMessage(message, messageType, null, null, Assembly.GetCallingAssembly());
		}

		/// <summary>
		/// Closes every writer and leaves an empty list, so nothing is written until
		/// AddWriterToList. If the list was never built, it only reloads settings and leaves the
		/// list null.
		/// </summary>
		public static void ClearWritersList()
		{
			if (logWriters == null)
			{
				LoadSettings();
				return;
			}
			lock (logWriters)
			{
				while (logWriters.Count > 0)
				{
					ILogWriter writerToDelete = (ILogWriter) logWriters[0];
					writerToDelete.Close();
					logWriters.RemoveAt(0);
				}
				logWriters = new ArrayList();
			}
		}

		/// <summary>
		/// No duplicate check: the same instance added twice receives every message twice. A list
		/// built here starts empty, without the default FileLog.
		/// </summary>
		public static void AddWriterToList(ILogWriter writer)
		{
			if (logWriters == null)
			{
				LoadSettings();
				logWriters = new ArrayList();
			}
			lock (logWriters)
			{
				logWriters.Add(writer);
			}
		}

		/// <summary>
		/// Passes the call to every registered writer; it does nothing while the list is null.
		/// </summary>
		public static void SplitLog()
		{
			if (logWriters == null)
				return;
			lock (logWriters)
			{
				foreach (ILogWriter logWriter in logWriters)
				{
					logWriter.SplitLog();
				}
			}
		}

	}
}
