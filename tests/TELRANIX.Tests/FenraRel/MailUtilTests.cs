/*
 * Sends real mail through MailUtil to a Python smtpd debugging server and reads what that process
 * printed to check envelope recipients, headers, body and attachment. The fixture starts the
 * server once per test class, owns the process and disposes it after the last fact. Each fact
 * builds its own MailUtil against the fixture's port. The connection tests also use an unused port
 * and a raw TcpListener to cover servers that refuse, close early or never greet.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using FenraRel;
using Xunit;

namespace TELRANIX.Tests.FenraRel
{
    /// <summary>
    /// Python's standard smtpd on a free loopback port; -d prints the SMTP dialogue, envelope
    /// recipients included, and DebuggingServer prints each mail.
    /// </summary>
    public sealed class SmtpServer : IDisposable
    {
        public LocalServer Server { get; }

        public SmtpServer()
        {
            // A port chosen at run time keeps the server from clashing with another listener.
            int port = LocalServer.FreePort();
            Server = new LocalServer(port, "-m smtpd -d -n -c DebuggingServer 127.0.0.1:" + port);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public class MailUtilTests : IClassFixture<SmtpServer>
    {
        readonly LocalServer server;

        public MailUtilTests(SmtpServer smtp)
        {
            server = smtp.Server;
        }

        [Fact]
        public void SendsAMailWithCopiesAndAnAttachment()
        {
            string attachment = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(attachment, "monthly figures");
            try
            {
                IMailUtil mail = new MailUtil("127.0.0.1", server.Port, false);
                string error;
                // Empty entries and leading or trailing separators in the address lists are passed
                // on purpose, and the four checks below expect exactly the non-empty addresses as
                // recipients.
                int result = mail.SendMail("sender@example.com", "secret", "to1@example.com; ;to2@example.com",
                    "cc@example.com", ";bcc@example.com;", "Monthly report", "See the attached figures.",
                    attachment, ";", out error);

                Assert.Equal(0, result);
                Assert.Equal("", error);
                // The dialogue comes on standard error, the mail on standard output.
                foreach (string recipient in new[] { "to1@example.com", "to2@example.com", "cc@example.com", "bcc@example.com" })
                    Assert.Contains("RCPT TO:<" + recipient + ">", server.OutputWhen("RCPT TO:<" + recipient + ">"));
                string received = server.OutputWhen("END MESSAGE");
                Assert.Contains("Subject: Monthly report", received);
                Assert.Contains("See the attached figures.", received);
                Assert.Contains(Path.GetFileName(attachment), received);
                // The attachment's content is expected base64-encoded in the raw message.
                Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("monthly figures")), received);
            }
            finally
            {
                File.Delete(attachment);
            }
        }

        [Fact]
        public void ReportsAFromThatIsNoAddress()
        {
            IMailUtil mail = new MailUtil("127.0.0.1", server.Port, false);
            string error;
            // A From value that is not a mail address gives -1 and a non-empty error text.
            Assert.Equal(-1, mail.SendMail("not an address", "", "to@example.com", null, null,
                "Subject", "Body", null, ";", out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public async Task TestsTheSmtpConnection()
        {
            IMailUtil mail = new MailUtil();
            Assert.Equal(1, mail.TestSmtpConnection("127.0.0.1", server.Port));
            // A port with no listener gives 0 rather than an exception.
            Assert.Equal(0, mail.TestSmtpConnection("127.0.0.1", LocalServer.FreePort()));

            // A server that closes the connection at once, or one that never greets, gives 0.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                int port = ((IPEndPoint)silent.LocalEndpoint).Port;
                // The first accepted client is closed at once. After that the listener keeps the
                // port open but never accepts again, so the second call meets a server that never
                // greets.
                Task closing = silent.AcceptTcpClientAsync().ContinueWith(accepted => accepted.Result.Close());
                Task<int> closed = Task.Run(() => mail.TestSmtpConnection("127.0.0.1", port));
                // Each call races a 30-second delay, so a hang fails the test instead of blocking
                // the run.
                Assert.Same(closed, await Task.WhenAny(closed, Task.Delay(TimeSpan.FromSeconds(30))));
                Assert.Equal(0, await closed);
                await closing;
                Task<int> neverGreets = Task.Run(() => mail.TestSmtpConnection("127.0.0.1", port));
                Assert.Same(neverGreets, await Task.WhenAny(neverGreets, Task.Delay(TimeSpan.FromSeconds(30))));
                Assert.Equal(0, await neverGreets);
            }
            finally
            {
                silent.Stop();
            }
        }
    }
}
