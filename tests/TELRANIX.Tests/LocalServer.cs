/*
 * Runs a python3 script as a child process for a test, collecting its stdout and stderr lines in
 * one shared buffer. The constructor returns only once a TCP connect to the loopback port
 * succeeds. FreePort picks the port beforehand, StandIn finds the script folder, OutputWhen polls
 * the buffer, and Dispose kills the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TELRANIX.Tests
{
    /// <summary>
    /// A Python server started on a loopback port for a test, and stopped after it; what it prints
    /// is kept.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// The output handlers append to this builder from other threads, so every read and write
        /// locks on it.
        /// </summary>
        readonly StringBuilder output = new StringBuilder();

        public int Port { get; }

        public LocalServer(int port, string arguments)
        {
            Port = port;
            // "-u" turns off Python's output buffering, so lines arrive as they are printed rather
            // than at exit.
            process = Process.Start(new ProcessStartInfo("python3", "-u " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            WaitForPort(port);
        }

        /// <summary>
        /// A stand-in of stubs/, found above the test's output folder.
        /// </summary>
        public static LocalServer StandIn(int port, string script, string arguments)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs parent folders from the test output folder until one contains a stubs
            // directory.
            while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                dir = dir.Parent;
            // The quotes keep a script path with spaces as one argument, e.g. "/repo/stubs/x.py"
            // 5000 followed by the extra arguments.
            return new LocalServer(port, string.Format("\"{0}\" {1} {2}",
                Path.Combine(dir.FullName, "stubs", script), port, arguments));
        }

        /// <summary>
        /// What the server printed once it has printed the given text, or after ten seconds.
        /// </summary>
        public string OutputWhen(string text)
        {
            // 100 checks 100 ms apart give the ten-second limit. The buffer is returned either
            // way, so callers must check for the text themselves.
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
            // Port 0 lets the OS choose a free port; stopping the listener releases it for the
            // server.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        // A successful connect means the server is listening; the client is then
                        // closed at once.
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
            {
                process.Kill();
                // Waiting ensures the process has ended before its handle is disposed.
                process.WaitForExit();
            }
            process.Dispose();
        }
    }
}
