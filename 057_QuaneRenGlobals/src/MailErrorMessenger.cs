/*
 * Sends an e-mail for each distinct error-level log entry, ignores all other levels, and holds
 * back repeats of the same error for a set number of minutes. Write first drops buffered keys
 * older than the repeat window, then builds a text key from the entry and skips it if that key is
 * still buffered. Otherwise it records the key and reuses the one MailMessage to send through an
 * SMTP client. Settings come either from FileSettings or from the constructor arguments.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Net.Mail;
using System.Runtime.CompilerServices;


namespace QuaneRen.Globals
{
    public class MailErrorMessenger: ILogWriter
    {
        public MailErrorMessenger()
        {
            // Any settings error is swallowed, leaving mailMessage null; Error writes then send
            // nothing.
            try
            {
                // A missing setting falls back to an empty string, which the MailAddress
                // constructor rejects, so absent addresses also leave mailMessage null.
                this.smtpServer = FileSettings.GetString(SMTPServer, "");
                MailAddress from = new MailAddress(FileSettings.GetString(EMailFrom, ""));
                MailAddress to = new MailAddress(FileSettings.GetString(EMailTo, ""));
                this.mailMessage = new MailMessage(from, to);
                this.messageRepeatTime = FileSettings.GetInt(MessageRepeatTime, 60);
            }
            catch (Exception)
            {
            }
        }

        public MailErrorMessenger(string server, string mailTo, string mailFrom, int messageRepeatTime)
        {
            this.smtpServer = server;
            this.mailMessage = new MailMessage(mailFrom, mailTo);
            this.messageRepeatTime = messageRepeatTime;
            
        }

        public const string EMailTo = "EMailTo";
        public const string EMailFrom = "EMailFrom";
        public const string SMTPServer = "SMTPServer";
        public const string MessageRepeatTime = "EMailMessageRepeatTime";

        private MailMessage mailMessage;
        private string smtpServer = "";
        private int messageRepeatTime;
        /// <summary>
        /// Maps each sent error key to the time it was sent; an entry stays until ClearOldMessages
        /// finds it at least messageRepeatTime minutes old.
        /// </summary>
        private System.Collections.Hashtable messageBuffer = new System.Collections.Hashtable();


        #region ILogWriter Members

        public void Write(Log.MessageType inputLogLevel, string methodName, string fileName, int lineNumber, string message, System.Reflection.Assembly asmCalledFrom, object extInfo)
        {
            if (inputLogLevel != Log.MessageType.Error || this.mailMessage == null)
            {
                return;
            }

            //если записей старше N уже нет смысла их хранить
            ClearOldMessages();

            // The key leaves out the time, so the same error from the same method, file and line
            // gives the same key each time and is mailed once per window. The body below adds the
            // current time.
            string errorType = string.Format("{0}\t{1}\t{2}\t{3}\t{4}:{5}\t{6}\tOS {7}\t.NET {8}{9}",                                                
                                                 inputLogLevel,
                                                 asmCalledFrom.GetName(),
                                                 asmCalledFrom.GetName().Version,                                                                                                  
                                                 methodName,
                                                 fileName,
                                                 lineNumber,
                                                 message,
                                                 Environment.OSVersion,
                                                 Environment.Version,
                                                 Environment.NewLine);

            //Если сообщение уже было высылено, то его высылать снова не надо ...
            if (messageBuffer.ContainsKey(errorType))
            {
                return;
            }
            // The key is recorded before sending, so an error whose mail then fails inside
            // SendMail is still held back until the window expires.
            messageBuffer[errorType] = DateTime.Now;


            this.mailMessage.Subject = GetSubject();
            this.mailMessage.Body = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}:{6}\t{7}\tOS {8}\t.NET {9}{10}",
                                                        inputLogLevel,
                                                        DateTime.Now,
                                                        asmCalledFrom.GetName(),
                                                        asmCalledFrom.GetName().Version,
                                                        methodName,
                                                        fileName,
                                                        lineNumber,
                                                        message,
                                                        System.Environment.OSVersion,
                                                        System.Environment.Version,
                                                        System.Environment.NewLine);
            
            SendMail(this.mailMessage, this.smtpServer);

        }

        public void Close()
        {
            
        }

        public void SplitLog()
        {
            //не делает ничего
        }

        #endregion

        private string GetSubject()
        {
            return string.Format("Market+: помилка ({0})", DateTime.Now);
        }

        private void ClearOldMessages()
        {
            IList<object> keysList = new List<object>();

            foreach (System.Collections.DictionaryEntry dictEntry in messageBuffer)
            {
                // Example: with messageRepeatTime 60, a key stored at 10:00 is removed by a call
                // at 11:00 or later, so the same error can be mailed again from then on.
                if ((DateTime.Now - (DateTime)dictEntry.Value).TotalMinutes >= messageRepeatTime)
                {
                    keysList.Add(dictEntry.Key);

                }
            }

            // Keys are gathered first and removed afterwards because a Hashtable can't be changed
            // while it is being enumerated.
            foreach (object key in keysList)
            {
                messageBuffer.Remove(key);
            }
  
        }


        /// <summary>
        /// Synchronized on a static method locks on the type, so sends from all instances run one
        /// at a time. Any send failure is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void SendMail(MailMessage message, string server)
        {

            try
            {
                SmtpClient smtpClient = new SmtpClient(server);
                smtpClient.UseDefaultCredentials = true;
                smtpClient.Send(message);
            }
            catch (Exception)
            {
                
            }
        }
        

    }
}
