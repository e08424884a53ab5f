/*
 * Runs named cash-desk queries against the database and returns each result as UTF-8 XML bytes.
 * One shared instance holds the plugin settings, a reusable DataProvider and a template for
 * service-message tables. The first GetInstance call creates that instance and Release clears it.
 * Perform resolves the query and the caller's session, answers a protected query from an anonymous
 * caller with a WrongSession service table, initializes the query once, runs it on either a new
 * connection or the shared one under a lock, and turns the DataSet into XML through
 * GetSerializedDataset. Calls after a successful Dispose throw InvalidOperationException.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Specialized;
using System.Data;

using QuaneRen.Globals;

using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
    /// <summary>
    /// Realizes request to Market server
    /// </summary>
    /// <remarks>
    /// This class realizes Singleton pattern
    /// </remarks>
    internal class QueryExecutor : IDisposable
    {
      #region Class private members declaration
      /// <summary>
      /// Requests-responses to Market server exchanger object
      /// </summary>
      private DataProvider dataProvider;

      /// <summary>
      /// Stores plugin settings
      /// </summary>
      private SettingsManager settingsManager;

      /// <summary>
      /// A template service table
      /// </summary>
      private DataTable templateServiceTable;

      /// <summary>
      /// Shows if object state has been already disposed
      /// </summary>
      private bool isDisposed;

      /// <summary>
      /// Guards creation and release of the shared instance, so two first callers cannot each build
      /// one.
      /// </summary>
      private static object instanceLock = new object ();
      /// <summary>
      /// The shared instance; null before the first GetInstance call and after Release.
      /// </summary>
      private static QueryExecutor instance;

      /// <summary>
      /// Lets only one non-exclusive query at a time connect, use and disconnect the shared
      /// dataProvider.
      /// </summary>
      private object connectionLock = new object ();
            #endregion

            #region Class declaration
            /// <summary>
            /// Puts the plugin instance id involved
            /// </summary>
            /// <param name="pluginID">Current plugin instance id</param>
            /// <exception cref="System.ArgumentException">Thrown when "pluginID" is null or empty</exception>
            private QueryExecutor(string pluginID)
            {
                // A null or empty ID fails here, before any settings are loaded or tables built.
                if (string.IsNullOrEmpty (pluginID))
                {
                    throw new ArgumentException ("PluginID is null or empty", "pluginID");
                }

                this.settingsManager = SettingsManager.GetInstance (pluginID);
                this.dataProvider = new DataProvider ();
                // Schema for service tables that carry a result code and its message;
                // GetServiceDataTable clones it for each reply.
                this.templateServiceTable = new DataTable (PluginConst.ServiceSectionTableName);
                this.templateServiceTable.Columns.Add (PluginConst.ServiceCode, typeof (int));
                this.templateServiceTable.Columns.Add (PluginConst.ServiceMessage, typeof (string));
                this.isDisposed = false;
            }

            /// <summary>
            /// Creates a new instance of this class if did not, returns existing otherwise
            /// </summary>
            /// <param name="pluginID">Current plugin instance id</param>
            /// <returns>Existing class instance</returns>
            public static QueryExecutor GetInstance(string pluginID)
            {
                // Only the pluginID of the call that creates the instance is used; later calls get
                // that same instance whatever ID they pass.
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new QueryExecutor (pluginID);
                    }
                    return instance;
                }
            }

            /// <summary>
            /// Releases the class instance
            /// </summary>
            public static void Release()
            {
                lock (instanceLock)
                {
                    if (instance != null)
                    {
                        instance.Dispose ();
                    }
                    // Cleared even when already null, so the next GetInstance builds a fresh
                    // instance for the pluginID it is given.
                    instance = null;
                }
            }

            /// <summary>
            /// Encoding using to deserialize entry data of the request
            /// </summary>
            public Encoding EntryEncoding
            {
                get
                {
                    if (this.isDisposed)
                    {
                        throw new InvalidOperationException ("QueryExecutor instance is desposed already");
                    }
                    return this.settingsManager.EntryEncoding;
                }
            }

            /// <summary>
            /// Runs the named query with the request parameters and body and returns its XML result
            /// as UTF-8 bytes. realSessionGuid receives the session the caller holds, or the one
            /// chosen by the authentication query, and Guid.Empty otherwise.
            /// </summary>
            public byte[] Perform(
              string queryName,
              NameValueCollection queryParams,
              byte[] body,
              Guid sessionGuid,
              out Guid realSessionGuid)
            {
                if (this.isDisposed)
                {
                    throw new InvalidOperationException ("QueryExecutor instance is desposed already");
                }

                if (string.IsNullOrEmpty (queryName))
                {
                    throw new ArgumentNullException ("QueryName");
                }

                // A name the settings do not know becomes a bad-request error carrying that name.
                IWGCashDeskQuery query = this.settingsManager.GetQueryByName (queryName);
                if (query == null)
                {
                    throw new WebGateBadRequestException (
                        string.Format (CultureStrings.QueryNotFound, queryName));
                }

                // Starts empty, so a call without a session and a call with an unknown session are
                // both treated as anonymous.
                realSessionGuid = Guid.Empty;
                UserSession session;
                if (sessionGuid != Guid.Empty)
                {
                    session = SessionManager.GetInstance ().GetUserSession (sessionGuid);
                    // GetUserSession returns null for a GUID the storage does not hold, which
                    // leaves the caller anonymous.
                    realSessionGuid = session == null ? Guid.Empty : session.SessionGuid;
                }
                
                DataSet result = null;
                // The query is not run here; the reply is a DataSet with one service row carrying
                // the WrongSession code. Queries that do not need authentication go on and run
                // with an empty session.
                if (realSessionGuid == Guid.Empty && query.NeedAuthentication)
                {
                    //query needs authentication but user is not authenticated
                    DataTable errorTable = this.GetServiceDataTable (ResultCode.WrongSession);
                    result = new DataSet (PluginConst.DefaultResultDataSetName);
                    result.Tables.Add (errorTable);
                    return Encoding.UTF8.GetBytes (this.GetSerializedDataset (result));
                }

                // Locking the query object makes the check and the initialization one step for
                // callers that hold the same object, so it is initialized once.
                lock (query)
                {
                    if (!query.IsInitialized)
                    {
                        query.Iniialize ();
                    }
                }

                // Passes the resolved session, empty when anonymous, to the query as a string
                // parameter. Add appends, so a value already under that key stays ahead of this
                // one.
                queryParams.Add (PluginConst.SessionGuidCookieName, realSessionGuid.ToString ());
                // A query that asks for its own connection gets a new DataProvider, disconnected
                // in finally. It never waits on connectionLock and never touches the shared
                // provider.
                if (query.IsNeedExclusiveConnection (queryParams))
                {
                    //create new connection
                    DataProvider dataProvider = new DataProvider ();
                    try
                    {
                        dataProvider.Connect (this.settingsManager.DBConnectionParams);
                        result = query.ExecuteQuery (queryParams, dataProvider, body, this.settingsManager.EntryEncoding);
                    }
                    finally
                    {
                        dataProvider.Disconnect ();
                    }
                }
                else
                {
                    // The shared provider is connected before and disconnected after each query.
                    // The lock stops a second request from connecting or disconnecting it while a
                    // query is running.
                    lock (this.connectionLock)
                    {
                        try
                        {
                            this.dataProvider.Connect (this.settingsManager.DBConnectionParams);
                            result = query.ExecuteQuery (queryParams, this.dataProvider, body, this.settingsManager.EntryEncoding);
                        }
                        finally
                        {
                            if (this.dataProvider.IsConnected)
                            {
                                this.dataProvider.Disconnect ();
                            }
                        }
                    }
                }

                //start new session
                if (query.Name.ToLower () == UserAuthenticationConst.QueryName.ToLower ())
                {
                    // The authentication query sets the session it opened in place of the one
                    // added above; a failed log-on leaves that one last.
                    string[] sessionGuids = queryParams.GetValues (PluginConst.SessionGuidCookieName);
                    realSessionGuid = new Guid (sessionGuids[sessionGuids.Length - 1]);
                }

                //serialize xml to string
                string xmlResult = this.GetSerializedDataset (result);
                // Turns the string into UTF-8 bytes, the encoding the XML declaration names.
                return Encoding.UTF8.GetBytes (xmlResult);
            }

            /// <summary>
            /// Frees all resources allocated by this object
            /// </summary>
            public void Dispose()
            {
                // A second Dispose does nothing.
                if (this.isDisposed)
                {
                    return;
                }
                // isDisposed is set only after both steps succeed. If either throws, the exception
                // is dropped and the flag stays false, so a later Dispose runs the steps again.
                try
                {
                    if (this.dataProvider.IsConnected)
                    {
                        this.dataProvider.Disconnect ();
                    }
                    this.settingsManager.Dispose ();
                    this.isDisposed = true;
                }
                catch
                {
                }
            }

            /// <summary>
            /// Serializes given dataset to an XML string
            /// </summary>
            /// <param name="sourceDataset">Dataset to serialize</param>
            private string GetSerializedDataset(DataSet sourceDataset)
            {
                if (sourceDataset == null)
                {
                    throw new ArgumentNullException ("sourceDataset");
                }
                // The dataset name becomes the root element, so an unnamed dataset gets the
                // default name.
                if (string.IsNullOrEmpty (sourceDataset.DataSetName))
                {
                    sourceDataset.DataSetName = PluginConst.DefaultResultDataSetName;
                }

                StringBuilder strBuilder = new StringBuilder ();
                XmlWriterSettings settings = new XmlWriterSettings ();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;

                // The XML is written by hand: each row becomes an element named after its table,
                // and each column a child element named after the column. Schemas, relations and
                // tables with no rows produce no output.
                XmlWriter xmlWriter = XmlWriter.Create (new Utf8StringWriter (strBuilder), settings);
                xmlWriter.WriteStartDocument ();
                xmlWriter.WriteStartElement (sourceDataset.DataSetName);

                for (int i = 0; i < sourceDataset.Tables.Count; i++)
                {
                    DataTable table = sourceDataset.Tables[i];
                    // Unnamed tables are renamed in the source dataset itself, with a 1-based
                    // index. For example, an unnamed second table gets DefaultResultTableName
                    // followed by 2.
                    if (string.IsNullOrEmpty (table.TableName))
                    {
                        table.TableName = string.Format (
                            "{0}{1}",
                            PluginConst.DefaultResultTableName,
                            (i + 1));
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        xmlWriter.WriteStartElement (table.TableName);
                        foreach (DataColumn column in table.Columns)
                        {
                            xmlWriter.WriteStartElement (column.ColumnName);
                            // A DBNull value leaves its column element with no content.
                            if (!Convert.IsDBNull (row[column]))
                            {
                                // WriteValue writes typed values such as numbers and dates in XML
                                // Schema form, so the current culture does not change them.
                                xmlWriter.WriteValue (row[column]);
                            }
                            xmlWriter.WriteEndElement ();
                        }
                        xmlWriter.WriteEndElement ();
                    }
                }                

                xmlWriter.WriteEndElement ();
                xmlWriter.WriteEndDocument ();
                // Flush is needed because the writer is never disposed, and without it
                // StringBuilder can miss buffered output. The XML declaration reads UTF-8 because
                // the target writer reports UTF-8.
                xmlWriter.Flush();

                return strBuilder.ToString();
            }

            /// <summary>
            /// Create new service table by given result code formatted as error message
            /// </summary>
            private DataTable GetServiceDataTable(ResultCode resultCode)
            {
                // Clone copies the columns without rows, so every call returns a new one-row table
                // and the template stays empty.
                DataTable errorTable = this.templateServiceTable.Clone ();
                DataRow templateRow = errorTable.NewRow ();
                templateRow[PluginConst.ServiceCode] = (int)resultCode;
                templateRow[PluginConst.ServiceMessage] = PluginConst.GetResultCodeDescription (resultCode);
                errorTable.Rows.Add (templateRow);
                return errorTable;
            }

            /// <summary>
            /// StringWriter that reports UTF-8 as its encoding
            /// </summary>
            private class Utf8StringWriter : StringWriter
            {
                /// <summary>
                /// Writes straight into the given StringBuilder, which GetSerializedDataset reads
                /// once the writer is flushed.
                /// </summary>
                public Utf8StringWriter(StringBuilder sb) : base (sb)
                {
                }

                /// <summary>
                /// StringWriter reports UTF-16 by default. This override changes only the reported
                /// encoding; the text stays a .NET string until Perform encodes it.
                /// </summary>
                public override Encoding Encoding
                {
                    get { return System.Text.Encoding.UTF8; }
                }
            }
            #endregion
        }
}
