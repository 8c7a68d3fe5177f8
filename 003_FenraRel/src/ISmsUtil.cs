using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FenraRel
{
    /// <summary>
    /// COM interface of the SMS senders: SmsUtil, MagfaSmsUtil, ADPSmsUtil, FPSmsUtil and
    /// modirpayamakUtil. A caller queues messages with AddSmsInfo, sends them with SendSms and reads
    /// each result by index with GetSmsId.
    /// </summary>
    [Guid("6B62456E-061E-4A7C-B16D-B2019CD9F906")]
    [ComVisible(true)]
    public interface ISmsUtil
    {
        string UserName { get; set; }
        string Password { get; set; }
        string Domain { get; set; }
        bool UseProxy { get; set; }
        string ProxyAddress { get; set; }
        string ProxyUserName { get; set; }
        string ProxyPassword { get; set; }

        int TestWebService(string url, out string errorMessage);

        int[] GetSmsStatus(List<long> MessageIds);

        int GetSmsStatus(string messageId);

        void AddSmsInfo(string text, string mobile, string sender, string ApiKey, int typeUrl);

        void GetSmsId(int index, out string messageId, out string messageErrorDescription);

        int SendSms(out string errDescrption);

        int SendSms(string[] TextMessages, string[] Mobiles, string[] Senders, string ApiKey, int typeUrl, out string ErrDescrption, out List<long> messageId, out List<string> messageErrorDescription);
    }
}
