/*
 * Declares MailUtil's COM surface: SMTP host, port and SSL settings, a send call returning an int
 * with any error text through an out string, which the example reads as success on 0, and a
 * connection test.
 */
using System.Runtime.InteropServices;

namespace FenraRel
{
    /// <summary>
    /// COM interface of MailUtil.
    /// </summary>
    [Guid("28324DF2-BC69-4A9C-AFC2-2C462D8FE679")]
    [ComVisible(true)]
    public interface IMailUtil
    {
        string Host { get; set; }
        int Port { get; set; }
        bool UseSSL { get; set; }

        int SendMail(string From, string FromPassword, string To, string CC, string BCC, string Subject, string Body, string AttachmentfileNames, string Splitter, out string ErrDescrption);

        int TestSmtpConnection(string smtpServerAddress, int port);
    }
}
