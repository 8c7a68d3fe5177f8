/*
 * Probes an SMTP server over raw TCP by resolving the host, connecting, expecting a 220 greeting,
 * sending HELO with the local host name and expecting 250. TestSmtpConnection returns 1 only when
 * both reply codes match, and 0 on a mismatch or any exception.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace FenraRel
{
    public static class SmtpHelper
    {
        public static int TestSmtpConnection(string smtpServerAddress, int port)
        {
            try
            {
                // Only the first resolved address is tried; an empty address list throws and
                // yields 0.
                var ip = Dns.GetHostEntry(smtpServerAddress).AddressList[0];
                var ipEndPoint = new IPEndPoint(ip, port);
                using (var client = new Socket(ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                {
                    // These timeouts are in milliseconds and govern blocking sends and receives,
                    // not Connect.
                    client.SendTimeout = 45;
                    client.ReceiveTimeout = 45;
                    client.Connect(ipEndPoint);
                    if (!CheckResponse(client, 220))
                    {
                        return 0;
                    }

                    SendData(client, string.Format("HELO {0}\r\n", Dns.GetHostName()));
                    if (!CheckResponse(client, 250))
                    { 
                        return 0;
                    }
                    return 1;
                }
            }
            catch
            {
                return 0;
            }
        }

        private static void SendData(Socket socket, string data)
        {
            var dataArray = Encoding.ASCII.GetBytes(data);
            socket.Send(dataArray, 0, dataArray.Length, SocketFlags.None);
        }

        private static bool CheckResponse(Socket socket, int expectedCode)
        {
            // Polls every 100 ms until some reply bytes have arrived. A connection closed with no
            // reply, or no reply within ten seconds, gives false.
            for (int polls = 0; socket.Available == 0; polls++)
            {
                if (polls == 100 || socket.Poll(100000, SelectMode.SelectRead) && socket.Available == 0)
                    return false;
            }
            var responseArray = new byte[1024];
            socket.Receive(responseArray, 0, socket.Available, SocketFlags.None);
            // The whole 1024-byte buffer is decoded, trailing zeros included, but only the first
            // three characters are used.
            var responseData = Encoding.ASCII.GetString(responseArray);

            // For example, "220 mail ready" gives 220; a non-numeric prefix throws, which the
            // caller turns into 0.
            var responseCode = Convert.ToInt32(responseData.Substring(0, 3));
            return responseCode == expectedCode;
        }
    }
}
