/*
 * Sends one email over SMTP and offers a connection test, both reachable through COM. SendMail
 * turns separator-delimited strings into recipient lists and attachment files, then signs in with
 * the sender address and its password. It reports failure as -1 along with the innermost exception
 * message, which is also written to the event log. Host and Port, and UseSSL if it is needed, must
 * be set through the constructor or the properties before sending.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Diagnostics;
using System.Runtime.InteropServices;
using FenraRel;

namespace FenraRel
{
    [Guid("AC1A394A-939D-44d4-B731-FB45197EB7AF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("LanlafenMessage.MailUtil")]
    public class MailUtil : IMailUtil
    {
        #region Properties

        public string Host { get; set; }
        public int Port { get; set; }
        public bool UseSSL { get; set; }

        #endregion

        #region Constructors
        public MailUtil()
        {
        }

        public MailUtil(string HostIP, int PortNumber, bool useSSL)
        {
            Host = HostIP;
            Port = PortNumber;
            UseSSL = useSSL;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Logs the innermost exception's message and returns it, so that SendMail can hand the
        /// same text back to its caller.
        /// </summary>
        private string WriteLog(int EventId, Exception exception, string FunctionName)
        {
            Exception exc = exception;
            string excMessage = "";
            while (exc != null)
            {
                excMessage = exc.Message;
                exc = exc.InnerException;
            }

            EventLog.WriteEntry("LanlafenMessage.MailUtil." + FunctionName, excMessage, EventLogEntryType.Warning, EventId);
            return excMessage;
        }

        /// <summary>
        /// Every character of Splitter counts as a separator, so ";," splits on either one. Blank
        /// entries are skipped, but non-blank entries are added untrimmed. A null Splitter throws
        /// at once, which is caught and returns -1.
        /// </summary>
        public int SendMail(string From, string FromPassword, string To, string CC, string BCC, string Subject, string Body, string AttachmentfileNames, string Splitter, out string ErrDescrption)
        {
            // Both are disposed whatever the outcome, which closes the attachment files.
            MailMessage Message = null;
            SmtpClient smtp = null;
            try
            {
                char[] Sep = Splitter.ToCharArray();
                Message = new MailMessage();

                if (!string.IsNullOrEmpty(To))
                {
                    foreach (var item in To.Split(Sep))
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            Message.To.Add(item);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(CC))
                {
                    foreach (var item in CC.Split(Sep))
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            Message.CC.Add(item);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(BCC))
                {
                    foreach (var item in BCC.Split(Sep))
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            Message.Bcc.Add(item);
                        }
                    }
                }
                // From also serves as the SMTP user name when the credentials are set below.
                Message.From = new MailAddress(From);
                Message.Body = Body;
                Message.Subject = Subject;

                smtp = new SmtpClient(Host, Port);

                if (!string.IsNullOrEmpty(AttachmentfileNames))
                {
                    foreach (var item in AttachmentfileNames.Split(Sep))
                    {
                        if (!string.IsNullOrEmpty(item.Trim()))
                        {
                            // Each entry is a file path that Attachment opens. A missing file
                            // throws, so nothing is sent and the method returns -1.
                            var attachedfiles = new Attachment(item);
                            Message.Attachments.Add(attachedfiles);
                        }
                    }
                }

                smtp.Credentials = new NetworkCredential(From, FromPassword);
                smtp.EnableSsl = UseSSL;
                // int.MaxValue milliseconds is about 24.8 days, so Send in effect waits until the
                // server finishes or the connection fails.
                smtp.Timeout = int.MaxValue;
                smtp.Send(Message);

                ErrDescrption = string.Empty;
                return 0;
            }
            catch (Exception exception)
            {
                string exc = WriteLog(240, exception, "Sendmail");
                ErrDescrption = exc;
                return -1;
            }
            finally
            {
                Message?.Dispose();
                smtp?.Dispose();
            }
        }

        /// <summary>
        /// Passes the server address and port to SmtpHelper and returns its result unchanged.
        /// </summary>
        public int TestSmtpConnection(string smtpServerAddress, int port)
        {            
            return SmtpHelper.TestSmtpConnection(smtpServerAddress, port);
        }              
    }
    #endregion
}
