using System;
using System.Configuration;
using System.Data.SqlTypes;
using System.Security.Principal;
using System.Text;
using FenraRel;
using TELRANIX.Common;
using TELRANIX.Common.Runtime;
using TELRANIX.CPConverter;

namespace TELRANIX.Example
{
    /// <summary>
    /// The application's own context manager, named in App.config: one context for the process.
    /// </summary>
    public class ProcessContextManager : IExecutionContextManager
    {
        public IExecutionContext CurrentContext { get; set; }
    }

    /// <summary>
    /// Plays the callers of the three libraries once each: an application, a COM caller and SQL
    /// Server. Run it with examples/run.sh.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            Console.OutputEncoding = new UTF8Encoding(false);

            // TELRANIXCommon, as an application calls it.
            string persian = PersianDateUtility.ToPersian(new DateTime(2021, 3, 21));
            Console.WriteLine("2021-03-21 in the Persian calendar: " + persian);
            Console.WriteLine(persian + " in the Gregorian calendar: " +
                PersianDateUtility.ToGregorian(persian).ToString("yyyy-MM-dd"));
            ExecutionContext context = new ExecutionContext();
            context.SetCurrentPrincipal(new GenericPrincipal(new GenericIdentity("operator"), new string[0]));
            context.SetCurrentWorkspace(new CurrentWorkspace(new WorkspaceInfo { Database = "Acme1400" },
                new FiscalPeriodInfo { FPId = 1 }));
            Console.WriteLine("Workspace connection string: " + Settings.DefaultConnectionString);

            // SamanConverter, as a COM caller calls it, and one of its SQL Server functions.
            ISamanConverter converter = new SamanConverter();
            string phrase = "\u0633\u0644\u0627\u0645 \u062F\u0646\u06CC\u0627";
            byte[] saman = converter.UnicodeToSaman(phrase);
            Console.WriteLine("UnicodeToSaman(" + phrase + "): " + BitConverter.ToString(saman));
            Console.WriteLine("SamanToUnicode: " + converter.SamanToUnicode(saman));
            SqlString samanColumn = new SqlString(Encoding.GetEncoding(1252).GetString(saman));
            Console.WriteLine("SqlSamanConverter.SamanToUnicode: " + SqlSamanConverter.SamanToUnicode(samanColumn).Value);

            // The SMS and mail senders, as a COM caller calls them.
            ISmsUtil sms = new SmsUtil("fenra", "secret", "fenra.example");
            sms.AddSmsInfo("Salaam", "09121234567", "3000123", null, 0);
            string error, id, description;
            int sent = sms.SendSms(out error);
            sms.GetSmsId(0, out id, out description);
            Console.WriteLine("SMS: SendSms " + sent + ", id " + id + ", status " + sms.GetSmsStatus(id) + " " + error);

            IMailUtil mail = new MailUtil("127.0.0.1", int.Parse(ConfigurationManager.AppSettings["SmtpPort"]), false);
            int mailed = mail.SendMail("example@example.com", "", "someone@example.com", null, null,
                "TELRANIX example", "Sent by the TELRANIX example.", null, ";", out error);
            Console.WriteLine("Mail: SendMail " + mailed + " " + error);

            return sent == 0 && mailed == 0 ? 0 : 1;
        }
    }
}
