using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();

        public int Port { get; }

        public SmtpServer()
        {
            Port = FreePort();
            process = Process.Start(new ProcessStartInfo("python3",
                "-u -m smtpd -d -n -c DebuggingServer 127.0.0.1:" + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            WaitForPort(Port);
        }

        /// <summary>
        /// What the server printed once it has printed the given text, or after ten seconds.
        /// </summary>
        public string OutputWhen(string text)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (output)
                    if (output.ToString().Contains(text))
                        break;
                Thread.Sleep(100);
            }
            lock (output)
                return output.ToString();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("Nothing listens on port " + port);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }

    public class MailUtilTests : IClassFixture<SmtpServer>
    {
        readonly SmtpServer server;

        public MailUtilTests(SmtpServer server)
        {
            this.server = server;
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
                int result = mail.SendMail("sender@example.com", "secret", "to1@example.com; ;to2@example.com",
                    "cc@example.com", ";bcc@example.com;", "Monthly report", "See the attached figures.",
                    attachment, ";", out error);

                Assert.Equal(0, result);
                Assert.Equal("", error);
                string received = server.OutputWhen("END MESSAGE");
                foreach (string recipient in new[] { "to1@example.com", "to2@example.com", "cc@example.com", "bcc@example.com" })
                    Assert.Contains("RCPT TO:<" + recipient + ">", received);
                Assert.Contains("Subject: Monthly report", received);
                Assert.Contains("See the attached figures.", received);
                Assert.Contains(Path.GetFileName(attachment), received);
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
            Assert.Equal(-1, mail.SendMail("not an address", "", "to@example.com", null, null,
                "Subject", "Body", null, ";", out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void TestsTheSmtpConnection()
        {
            IMailUtil mail = new MailUtil();
            Assert.Equal(1, mail.TestSmtpConnection("127.0.0.1", server.Port));
            Assert.Equal(0, mail.TestSmtpConnection("127.0.0.1", SmtpServer.FreePort()));
        }
    }
}
