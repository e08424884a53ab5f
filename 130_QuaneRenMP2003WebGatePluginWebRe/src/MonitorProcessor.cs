/*
 * Polls a list of report resources over HTTP on a worker thread and keeps the latest result where
 * the monitor page can read it. Start takes the server address, port, timeout and interval from
 * settings and starts two foreground threads: RunMonitor cycles through the resource names read
 * from the XML settings file, and CheckActivity stops the run once no page has touched
 * LastActivityTime for longer than InactiveMonitorLifetime. Stop signals both wait handles, joins
 * the poller and clears the content. Each poll goes through GetURL, CreateWebRequest and GetBody,
 * and the status, description or error text ends up in CurrentReportContent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Web.UI;

using QuaneRen.Globals;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor.Properties;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport;
using System.Threading;
using System.Web;
using System.Text;

namespace QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor
{
    internal class MonitorProcessor : SessionSingleton<MonitorProcessor>
    {
        #region params

        private Thread mainThread;
        /// <summary>
        /// Stop signal: RunMonitor tests it with a zero timeout before and after each request and
        /// returns once it is set.
        /// </summary>
        private AutoResetEvent resetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set by Stop to cut short the wait between requests, so stopping does not have to wait
        /// out a full MonitoringInterval; being manual-reset, it stays set for every later wait.
        /// </summary>
        private ManualResetEvent sleepingResetEvent = new ManualResetEvent(false);
        private string address = string.Empty;
        private int port;
        private int receiveTimeout;
        private int monitoringInterval;
        private Page page;
        private HttpResponse response;


        /// <summary>
        /// Replaced on each Start. The page and the worker thread both write its fields;
        /// contentLocker is taken only when the reference is read through CurrentReportContent.
        /// </summary>
        private ReportContent currentReportContent = new ReportContent();
        /// <summary>
        /// Set true by Start, and false by Stop or by RunMonitor when an exception other than an
        /// abort ends the loop; RunMonitor and CheckActivity both read it to decide whether to go
        /// on.
        /// </summary>
        private bool isRunning;

        private object contentLocker = new object();

        /// <summary>
        /// Read by MonitorForm to decide whether to emit its refresh script; the form's button
        /// handlers set and clear it, this class never does.
        /// </summary>
        private bool needRegisterStartupScript;
        private object registerScriptFlagLocker = new object();

        private Thread checkLifetimeThread;
        /// <summary>
        /// Restamped by Start and by every MonitorForm load; CheckActivity compares it with the
        /// clock.
        /// </summary>
        private DateTime lastActivityTime = DateTime.Now;
        private object lastActivityTimeLocker = new object();
        /// <summary>
        /// Milliseconds between inactivity checks. With the default lifetime of 300000, an idle run
        /// stops between 300 and about 310 seconds after the last stamp.
        /// </summary>
        private readonly int checkActivitySleepInterval = 10000;

        #endregion

        #region properties

        public bool IsRunning
            { get { return this.isRunning; } }
        #endregion

        /// <summary>
        /// The guards come first, so a second Start fails before any state changes. Settings are
        /// read here, so edits to them apply only from the next Start.
        /// </summary>
        public void Start(Page page, HttpResponse response)
        {
            if (page == null)
            {
                throw new ArgumentNullException("page");
            }

            if (this.isRunning)
            {
                throw new Exception("WebReportMonitor is running already");
            }

            this.page = page;
            this.response = response;

            this.address = Properties.Settings.Default.ServerAddress;
            this.port = Properties.Settings.Default.ServerPort;
            this.receiveTimeout = Properties.Settings.Default.ReceiveTimeout;
            this.monitoringInterval = Properties.Settings.Default.MonitoringInterval;

            this.currentReportContent = new ReportContent();
            // A previous Stop left both events set; without clearing them the new poller would see
            // the stop signal and exit at once.
            this.resetEvent.Reset();
            this.sleepingResetEvent.Reset();

            // Must be true before the thread starts, because RunMonitor returns as soon as it
            // reads false.
            this.isRunning = true;

            this.mainThread = new Thread(this.RunMonitor);
            // A foreground thread keeps the process alive until it ends, so every run has to end
            // through Stop or through the inactivity check.
            this.mainThread.IsBackground = false;
            this.mainThread.Start();

            // Restamped so the inactivity clock counts from Start and not from the last page load.
            this.LastActivityTime = DateTime.Now;
            this.checkLifetimeThread = new Thread(this.CheckActivity);
            this.checkLifetimeThread.IsBackground = false;
            this.checkLifetimeThread.Start();
        }

        /// <summary>
        /// Does nothing when no run is active. CheckActivity also calls it, from its own thread,
        /// when the run has been idle too long.
        /// </summary>
        public void Stop()
        {
            if (!this.isRunning)
            {
                return;
            }

            this.resetEvent.Set();
            // Setting both events makes RunMonitor leave either its zero-time checks or its
            // interval wait.
            this.sleepingResetEvent.Set();

            if (this.mainThread.IsAlive)
            {
                // Blocks the caller, possibly a page request, until an HTTP request already in
                // progress in RunMonitor completes or times out.
                this.mainThread.Join();
            }

            this.CurrentReportContent.Reset();

            // CheckActivity's loop ends once it reads this as false, whether Stop came from the
            // page or from CheckActivity itself.
            this.isRunning = false;
        }

        public bool NeedRegisterStartupScript
        {
            get
            {
                lock (this.registerScriptFlagLocker)
                {
                    return this.needRegisterStartupScript;
                }
            }
            set
            {
                lock (this.registerScriptFlagLocker)
                {
                    this.needRegisterStartupScript = value;
                }
            }
        }

        /// <summary>
        /// Returns the shared object itself, so MonitorForm and RunMonitor write its fields
        /// directly on the same instance.
        /// </summary>
        public ReportContent CurrentReportContent
            { get { lock (contentLocker) {return this.currentReportContent;}}}

        public DateTime LastActivityTime
        {
            get { lock (this.lastActivityTimeLocker) { return this.lastActivityTime; } }
            set { lock (this.lastActivityTimeLocker) { this.lastActivityTime = value; } }
        }

        #region implementation

        /// <summary>
        /// Resource names are read once per run, so file edits apply from the next Start. Each
        /// result overwrites the previous one, so only the last resource polled is shown. A missing
        /// or malformed settings file ends the thread, the exception is logged and monitoring stops.
        /// </summary>
        private void RunMonitor()
        {
            try
            {
                string[] resources = this.GetResourceNames();
                // Each pass polls every resource once, in OrderNumber order, then starts again
                // from the first.
                while (!this.resetEvent.WaitOne(0, false))
                {
                    string reportBodyString;
                    HttpStatusCode statusCode;
                    foreach (string resource in resources)
                    {
                        // Checked before each request so that a Stop between resources ends the
                        // run without sending another request.
                        if (this.resetEvent.WaitOne(0, false) || !this.IsRunning)
                        {
                            return;
                        }

                        try
                        {
                            byte[] reportBody = this.GetReportBody(resource, out reportBodyString, out statusCode);

                            // A null body becomes an empty string; the bytes are decoded as UTF-8
                            // whatever charset the server declares.
                            this.CurrentReportContent.Body = reportBody == null ? string.Empty : Encoding.UTF8.GetString(reportBody);
                            this.CurrentReportContent.StatusCode = statusCode;
                            this.CurrentReportContent.ResultMessage = reportBodyString;
                        }
                        catch (Exception exc)
                        {
                            // Exceptions that get past GetReportBody are logged here and the loop
                            // goes on to the next resource.
                            Log.Write(exc, Log.MessageType.Error);
                        }

                        if (this.resetEvent.WaitOne(0, false) || !this.IsRunning)
                        {
                            return;
                        }

                        // The wait follows every resource, not every pass: with three resources
                        // and the default 60000 ms, each one is polled about every three minutes.
                        this.sleepingResetEvent.WaitOne(this.monitoringInterval, false);
                    }

                }

            }
            catch (ThreadAbortException exc)
            {
                // An abort is only logged as a warning; isRunning keeps its value.
                Log.Write(exc, Log.MessageType.Warning);
            }
            catch (Exception exc)
            {
                Log.Write(exc, Log.MessageType.Error);
                // Clearing the flag lets the page enable Start again and ends CheckActivity at its
                // next check.
                this.isRunning = false;
            }

        }

        /// <summary>
        /// Sleeps before each check and stops the run when the idle time exceeds the lifetime: a
        /// last stamp 305000 ms ago exceeds the default 300000. The do-while ends once IsRunning
        /// reads false, including after its own call to Stop.
        /// </summary>
        private void CheckActivity()
        {
            do
            {
                Thread.Sleep(this.checkActivitySleepInterval);
                long elapsedTime;
                DateTime currentTime = DateTime.Now;
                // The tick difference divided by 10000 ticks per millisecond gives milliseconds,
                // the unit the lifetime setting is compared in.
                elapsedTime = (currentTime.Ticks - this.LastActivityTime.Ticks) / TimeSpan.TicksPerMillisecond;
                if (elapsedTime >
                    Properties.Settings.Default.InactiveMonitorLifetime)
                {
                    this.Stop();
                }
            } while (this.IsRunning);
        }

        /// <summary>
        /// Turns request failures into return values: it starts from NoContent, an empty message
        /// and a null body, and fills them from the response or the exception. An empty resource
        /// name returns these defaults without sending a request.
        /// </summary>
        private byte[] GetReportBody(string querySet, out string resultMessage, out HttpStatusCode statusCode)
        {
            byte[] result = null;
            resultMessage = string.Empty;
            statusCode = HttpStatusCode.NoContent;

            if (string.IsNullOrEmpty(querySet))
            {
                return result;
            }

            try
            {
                string requestURL = this.GetURL(querySet);

                HttpWebRequest request = this.CreateWebRequest(requestURL);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                statusCode = response.StatusCode;
                // For a success status other than OK the description becomes the message; for OK
                // the message stays empty and the page shows the body.
                if (statusCode != HttpStatusCode.OK)
                {
                    resultMessage = response.StatusDescription;
                }

                result = this.GetBody(response);

            }
            catch (WebException exc)
            {
                // Protocol errors such as 404 carry a response, so its status and body are still
                // returned; a timeout or connection failure has none and keeps NoContent with a
                // null body.
                HttpWebResponse webResponse = exc.Response as HttpWebResponse;
                if (webResponse != null)
                {
                    statusCode = webResponse.StatusCode;
                    result = this.GetBody(webResponse);
                }

                // The exception text becomes the message, so the page shows it whenever the status
                // is not OK.
                resultMessage = exc.Message;
            }
            catch (Exception exc)
            {
                resultMessage = exc.Message;
            }

            return result;
        }

        private string GetURL(string resourceName)
        {
            // The address, port, plugin id and resource name are joined as plain text, with the
            // resource name appended as it stands.
            string webViewerServletURL = "http://" + this.address + ":" +
                this.port + "/" + PluginConst.PluginID + "/" + resourceName;

            return webViewerServletURL;
        }

        /// <summary>
        /// Loads the settings file from the application base directory into the typed schema and
        /// returns the Query values sorted by OrderNumber.
        /// </summary>
        private string[] GetResourceNames()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + AppHelper.SettingsFileName;
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(string.Format("File '{0}' not found", path));
            }

            DataSet dsSettings = AppHelper.CreateSettingsDataset();
            dsSettings.ReadXml(path);

            if (!dsSettings.Tables.Contains(AppHelper.SettingsTableName))
            {
                throw new FormatException("Settings file has incorrect format");
            }

            List<DataRow> settings = new List<DataRow>();
            foreach (DataRow row in dsSettings.Tables[AppHelper.SettingsTableName].Rows)
            {
                settings.Add(row);
            }

            // Sorts ascending, with a missing number counted as 0: rows numbered 3, blank and 1
            // come out as blank, 1, 3. List.Sort is not stable, so rows with equal numbers may
            // come out in any order.
            settings.Sort(delegate(DataRow row1, DataRow row2)
            {
                int orderNumber1 = 0;
                if (!Convert.IsDBNull(row1[AppHelper.ResourceOrderNumber]))
                {
                    orderNumber1 = Convert.ToInt32(row1[AppHelper.ResourceOrderNumber]);
                }

                int orderNumber2 = 0;
                if (!Convert.IsDBNull(row2[AppHelper.ResourceOrderNumber]))
                {
                    orderNumber2 = Convert.ToInt32(row2[AppHelper.ResourceOrderNumber]);
                }

                return orderNumber1 - orderNumber2;
            });

            List<string> result = new List<string>();
            foreach (DataRow row in settings)
            {
                // A row without Query gives an empty string through DBNull.ToString, and
                // GetReportBody then skips that resource without a request.
                result.Add(row[AppHelper.ResourceQuery].ToString());
            }

            return result.ToArray();
        }

        private HttpWebRequest CreateWebRequest(string requestURL)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(requestURL);
            request.Method = "GET";
            // Timeout is ReceiveTimeout in milliseconds and covers getting the response, not
            // reading its body stream.
            request.Timeout = this.receiveTimeout;
            request.Credentials = CredentialCache.DefaultNetworkCredentials;
            // Caching is turned off, so each poll reaches the server; the request carries the
            // process's default network credentials.
            request.CachePolicy = new System.Net.Cache.RequestCachePolicy(
                System.Net.Cache.RequestCacheLevel.NoCacheNoStore);

            return request;
        }

        /// <summary>
        /// Has three cases by ContentLength: zero closes the response and returns null, a negative
        /// value (no length sent) reads 4096-byte chunks to the end, and a positive value fills an
        /// array of exactly that size.
        /// </summary>
        private byte[] GetBody(HttpWebResponse response)
        {
            if (response.ContentLength == 0)
            {
                response.Close();
                return null;
            }

            if (response.ContentLength < 0)
            {
                using (Stream stream = response.GetResponseStream())
                using (MemoryStream memory = new MemoryStream())
                {
                    byte[] chunk = new byte[4096];
                    int count;
                    while ((count = stream.Read(chunk, 0, chunk.Length)) > 0)
                    {
                        memory.Write(chunk, 0, count);
                    }
                    return memory.ToArray();
                }
            }

            byte[] buf = new byte[response.ContentLength];
            int total = 0;
            int read = 1;
            using (Stream stream = response.GetResponseStream())
            {
                // Loops because Read may return fewer bytes than asked for. For a length of 1000,
                // reads of 600 and then 0 leave total at 600, and the check below throws.
                while (read > 0 && total < response.ContentLength)
                {
                    try
                    {
                        read = stream.Read(buf, total, (int)response.ContentLength - total);
                        total += read;
                    }
                    catch (Exception exc)
                    {
                        // Any read failure is rethrown as an IOException with the original as its
                        // inner exception.
                        throw new IOException("Read body stream error", exc);
                    }
                }
                stream.Flush();
                stream.Close();
            }

            if (total != response.ContentLength)
            {
                throw new System.InvalidOperationException("Invalid body length");
            }

            return buf;
        }

        #endregion
    }
}
