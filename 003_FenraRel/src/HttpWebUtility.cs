using System;
using System.Net;

namespace FenraRel
{
    public static class HttpWebUtility
    {
        /// <summary>
        /// Checks if the web service is up and accessable at the specified location.
        /// </summary>
        /// <param name="url">The url location where the web service is supposed to be located.</param>
        /// <returns>1, if the service exists and can be accessed; otherwise 0</returns>
        public static int ServiceExists(string url, bool UseProxy, string ProxyAddress, string ProxyUserName, string ProxyPassword, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                // A URL whose scheme does not produce an HttpWebRequest gives null here. The
                // exception that follows is caught and returns 0.
                HttpWebRequest httpwebrequest = WebRequest.Create(url) as HttpWebRequest;

                if (UseProxy)
                {
                    WebProxy ProxyClient = new WebProxy(ProxyAddress);
                    if (!string.IsNullOrEmpty(ProxyUserName) && !string.IsNullOrEmpty(ProxyPassword))
                    {
                        ProxyClient.Credentials = new NetworkCredential(ProxyUserName, ProxyPassword);
                    }
                    httpwebrequest.Proxy = ProxyClient;
                }

                httpwebrequest.Timeout = 30000; //30 seconds
                using (HttpWebResponse httpwebResponse = (HttpWebResponse)httpwebrequest.GetResponse())
                {
                    // GetResponse already throws WebException for error statuses, so this check
                    // catches 2xx codes other than 200.
                    if (httpwebResponse.StatusCode != HttpStatusCode.OK)
                        throw new Exception("Error locating web service");
                }
            }
            catch (WebException exp)
            {
                // The message embeds the full exception text, including the stack trace, not just
                // its Message.
                errorMessage = string.Format("Error testing connection to web service at \"{0}\":\r\n{1}", url, exp);
                return 0; //web service not found
            }
            catch (Exception exp)
            {
                errorMessage = string.Format("Error testing connection to web service at \"{0}\":\r\n{1}", url, exp);
                return 0;
            }
            return 1; //succesfully ping to web service
        }
    }
}
