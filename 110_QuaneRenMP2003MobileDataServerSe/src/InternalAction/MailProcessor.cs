/*
 * A background loop polls the shared task queue once per second. For each task it dequeues, it
 * starts a separate foreground thread that loads the report file, passes it the configured
 * database connection string, exports it to a temporary HTML file and emails that HTML as the
 * message body. Start must receive a ConfigParams before the loop runs. Stop signals the reset
 * event and waits for the loop thread, but not for send threads already started. Dispose stops the
 * loop, closes the event and deletes the temporary folder. Loading report files is serialized by a
 * lock, while preparing, exporting and sending run in parallel.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.Mail;
using FastReport;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
          
namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.InternalAction
{
    internal sealed class MailProcessor : IDisposable
    {
        #region Fields

        /// <summary>
        /// Folder under the application base directory that holds each send thread's exported HTML
        /// file; created in the constructor and removed recursively in Dispose.
        /// </summary>
        private readonly string tempDirName;
        /// <summary>
        /// Created once in the constructor; a finished Thread cannot be started again, so Start can
        /// succeed at most once per instance.
        /// </summary>
        private Thread mainThread;
        private bool isDisposed;
        private ConfigParams config;

        /// <summary>
        /// Milliseconds the loop sleeps before each dequeue, so at most one task is taken per
        /// second.
        /// </summary>
        private readonly int defaultSleepTime = 1000;
        private readonly Encoding encoding = Encoding.UTF8;
        /// <summary>
        /// SmtpClient.Timeout is in milliseconds, so each send may take up to 10 seconds before
        /// failing.
        /// </summary>
        private readonly int smptClientTimeout = 10000;

        /// <summary>
        /// Created unsignaled; Stop signals it and the loop polls it without blocking.
        /// </summary>
        private AutoResetEvent resetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Guards only LoadReportFromFile, so concurrent send threads load report files one at a
        /// time.
        /// </summary>
        private readonly object loadindLocker = new object();

        #endregion

        #region Construction/Destruction

        public MailProcessor()
        {
            this.mainThread = new Thread(this.Execute);
            this.mainThread.IsBackground = true;

            // Appending a backslash only when missing keeps a single separator: "C:\App" and
            // "C:\App\" both give "C:\App\RMailerTempFiles".
            string path = AppDomain.CurrentDomain.BaseDirectory;
            if (!path.EndsWith("\\"))
            {
                path += "\\";
            }
            this.tempDirName = path + "RMailerTempFiles";
            if (!Directory.Exists(this.tempDirName))
            {
                Directory.CreateDirectory(this.tempDirName);
            }
            this.isDisposed = false;
        }

        #endregion

        #region Properties

        public bool IsRunning
        {
            get
            {
                // After Dispose the thread is not queried and the processor reports not running.
                if (this.IsDisposed)
                {
                    return false;
                }
                return this.mainThread.IsAlive;
            }
        }
        #endregion

        #region Methods

        public void Start(ConfigParams config)
        {

            // Checks run in order: disposed, already running, then null config, so a disposed
            // instance throws ObjectDisposedException even when config is null.
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException(CultureStrings.ObjectIsDisposed);
            }
            if (this.IsRunning)
            {
                throw new MPOnlineException(CultureStrings.MailProcessorHasRunning);
            }
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // Stored before the thread starts so every send thread sees the configuration.
            this.config = config;
            // Clears any leftover signal so the loop does not exit on its first check.
            this.resetEvent.Reset();
            this.mainThread.Start();
        }

        public void Stop()
        {
            // A no-op when the loop never started, already ended or the object is disposed.
            if (!this.IsRunning)
            {
                return;
            }
            this.resetEvent.Set();
            // Blocks until the loop sees the signal, which can take up to the one-second sleep
            // plus one dequeue.
            this.mainThread.Join();
        }

        public bool IsDisposed
        {
            get { return this.isDisposed; }
        }

        public void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }
            // The loop must end before the event it polls is closed.
            this.Stop();
            this.resetEvent.Close();
            if (Directory.Exists(this.tempDirName))
            {
                // Recursive delete also removes HTML files left by earlier send threads.
                Directory.Delete(this.tempDirName, true);
            }
            this.isDisposed = true;
        }
        #endregion

        #region Non-public methods

        private void Execute()
        {
            try
            {
                TaskQueue queue = TaskQueue.GetInstance();
                // A zero timeout makes WaitOne return at once; it returns true only after Stop has
                // set the event.
                while (!this.resetEvent.WaitOne(0, false))
                {
                    // Sleeping before the dequeue means even the first task waits at least one
                    // second.
                    Thread.Sleep(this.defaultSleepTime);
                    TaskFeature task = queue.Dequeue();
                    // A null result means nothing to send this round.
                    if (task != null)
                    {
                        // One thread per task keeps a slow export or SMTP server from holding up
                        // the loop; as foreground threads they keep the process alive until they
                        // finish.
                        Thread threadToSend = new Thread(this.CreateAndSendReport);
                        threadToSend.IsBackground = false;
                        threadToSend.Start(task);
                    }
                }
            }
            catch (ThreadAbortException tae)
            {
                // The runtime rethrows ThreadAbortException at the end of this catch, so the loop
                // still ends after logging.
                Log.Write(tae, Log.MessageType.Warning, null);
            }
            catch (Exception e)
            {
                Log.Write(e, Log.MessageType.Error, null);
            }
        }

        /// <summary>
        /// Takes object to fit the thread start signature; anything other than a TaskFeature is
        /// ignored.
        /// </summary>
        private void CreateAndSendReport(object parameter)
        {
            TaskFeature task = parameter as TaskFeature;
            if (task == null)
            {
                return;
            }

            // A fresh GUID gives each call its own file, so concurrent send threads never share an
            // export path.
            string tempReportFileName = String.Format(
                "{0}\\{1}.html",
                this.tempDirName,
                Guid.NewGuid());

            try
            {
                byte[] content;
                if (String.IsNullOrEmpty(task.FileName))
                {
                    // This and the missing-file check throw into the catch below, which logs them
                    // with the task's ID.
                    throw new MPException(CultureStrings.ReportFileNameIsNotSpecified);
                }

                if (!File.Exists(task.FileName))
                {
                    throw new MPException(
                        String.Format(
                        CultureStrings.ReportFileNotFound,
                        task.FileName)
                        );
                }

                content = null;
                TfrxReportClass report = new TfrxReportClass();
                lock (this.loadindLocker)
                {
                    report.LoadReportFromFile(task.FileName);
                }
                // The value is wrapped in single quotes, so a connection string X is set as 'X'.
                report.SetVariable(PluginData.ConnectionString,
                        String.Format("'{0}'", this.config.DBConnectionString));
                report.PrepareReport(true);
                report.ExportToHTML(tempReportFileName, true, false, false, false, true, false);
                // The whole export is read into memory; SendReport decodes these bytes as UTF-8
                // for the body.
                content = File.ReadAllBytes(tempReportFileName);

                this.SendReport(task.FeatureID, task.EmailList.ToArray(), task.Subject, content);
            }
            catch (ThreadAbortException tae)
            {
                Log.Write(tae, Log.MessageType.Warning, null);
            }
            catch (Exception e)
            {
                // Failures are logged with the task ID and are not rethrown, so this thread ends
                // and the task is not retried here.
                string message = String.Format(CultureStrings.SendingError, task.FeatureID, e.Message);
                Log.Write(message, Log.MessageType.Error, null);
            }

            finally
            {
                // Runs even when the export never created the file; File.Delete does not throw for
                // a missing file, but does for a missing folder, which Dispose may have deleted
                // under this thread.
                try
                {
                    File.Delete(tempReportFileName);
                }
                catch (DirectoryNotFoundException)
                {
                }
            }
        }

        /// <summary>
        /// Returns silently when there is no body or no recipient; otherwise sends one UTF-8 HTML
        /// message to all recipients at once.
        /// </summary>
        public void SendReport(int taskID, string[] recipients, string subject, byte[] body)
        {
            if (body == null)
            {
                return;
            }
            if (recipients == null || recipients.Length == 0)
            {
                return;
            }

            MailMessage message = new MailMessage();
            try
            {

                message.From = new MailAddress(this.config.SenderEmail);
                message.SubjectEncoding = this.encoding;
                message.BodyEncoding = this.encoding;
                message.IsBodyHtml = true;

                foreach (string email in recipients)
                {
                    // A malformed address throws FormatException, which the SMTP catches below do
                    // not handle, so it reaches the caller.
                    message.To.Add(new MailAddress(email));
                }

                message.Subject = subject;
                message.Body = this.encoding.GetString(body);

                // A new client per message, built from the configured host and port.
                SmtpClient client = new SmtpClient(this.config.ServerAddress, this.config.ServerPort);
                client.Timeout = this.smptClientTimeout;

                client.Send(message);
            }
            catch (SmtpFailedRecipientsException sfrex)
            {
                // Logs one line per refused recipient with its SMTP status code, so one failed
                // address does not hide the others.
                for (int i = 0; i < sfrex.InnerExceptions.Length; i++)
                {
                    SmtpStatusCode statusCode = sfrex.InnerExceptions[i].StatusCode;
                    string errorText =
                        String.Format(CultureStrings.FailedSending,
                        taskID, statusCode, sfrex.InnerExceptions[i].FailedRecipient, sfrex.Message);
                    Log.Write(errorText, Log.MessageType.Error, null);
                }
            }
            catch (SmtpException se)
            {
                // Other SMTP failures are logged once for the whole message; exceptions of any
                // other type reach the caller.
                string errorText = String.Format(CultureStrings.SendingError, taskID, se.Message);
                Log.Write(errorText, Log.MessageType.Error, null);
            }
            finally
            {
                // Runs on every path, including the exceptions passed to the caller.
                message.Dispose();
            }
        }
        #endregion
    }

}
