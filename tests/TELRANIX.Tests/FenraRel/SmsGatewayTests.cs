using System;
using System.Collections.Generic;
using FenraRel;
using Xunit;

namespace TELRANIX.Tests.FenraRel
{
    /// <summary>
    /// The SMS gateway stand-in of stubs/, on the port of the addresses in App.config.
    /// </summary>
    public sealed class SmsGateway : IDisposable
    {
        public const string Url = "http://127.0.0.1:18080/";

        public LocalServer Server { get; } = LocalServer.StandIn(18080, "sms_gateway_standin.py", "");

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public class SmsGatewayTests : IClassFixture<SmsGateway>
    {
        readonly LocalServer gateway;

        public SmsGatewayTests(SmsGateway fixture)
        {
            gateway = fixture.Server;
        }

        static T Login<T>() where T : ISmsUtil, new()
        {
            return new T { UserName = "fenra", Password = "secret", Domain = "fenra.example" };
        }

        /// <summary>
        /// Sends two messages and checks that each got an id from the stand-in, then sends one more
        /// on the same object, which goes alone.
        /// </summary>
        static long[] SendTwo(ISmsUtil sms, string apiKey, int typeUrl)
        {
            // Two messages with different senders are queued and then sent by a single SendSms
            // call.
            sms.AddSmsInfo("Salaam", "09121234567", "3000123", apiKey, typeUrl);
            sms.AddSmsInfo("Dorood", "09351234567", "3000456", apiKey, typeUrl);
            string error;
            int sent = sms.SendSms(out error);
            // A SendSms result of 0 means the request went through; when it does not, the error
            // text becomes the assertion message.
            Assert.True(sent == 0, error);
            long[] ids = new long[2];
            for (int i = 0; i < 2; i++)
            {
                string id, description;
                sms.GetSmsId(i, out id, out description);
                ids[i] = long.Parse(id);
                // Ids above 100000 separate real message ids from the small error codes that
                // GetSmsId also puts in the id slot, as the rejection facts below show.
                Assert.True(ids[i] > 100000, id + " " + description);
            }
            Assert.NotEqual(ids[0], ids[1]);
            string missing, why;
            sms.GetSmsId(2, out missing, out why);
            // An index past the last message sent gives the id -1.
            Assert.Equal("-1", missing);

            // The queue starts empty after a send, so the third message is the only one sent: its
            // index is 0, and index 1 is already past the end.
            sms.AddSmsInfo("Again", "09121234567", "3000123", apiKey, typeUrl);
            Assert.Equal(0, sms.SendSms(out error));
            string again;
            sms.GetSmsId(0, out again, out why);
            Assert.True(long.Parse(again) > ids[1], again + " " + why);
            sms.GetSmsId(1, out missing, out why);
            Assert.Equal("-1", missing);
            return ids;
        }

        /// <summary>
        /// The ids of the first count messages of the last send.
        /// </summary>
        static List<long> SentIds(ISmsUtil sms, int count)
        {
            var ids = new List<long>();
            for (int i = 0; i < count; i++)
            {
                string id, description;
                sms.GetSmsId(i, out id, out description);
                ids.Add(long.Parse(id));
            }
            return ids;
        }

        /// <summary>
        /// Through a proxy (the stand-in itself), the service still gets the login.
        /// </summary>
        static void UsesTheProxy(ISmsUtil sms)
        {
            // Both settings stay on the object, so every later call in the fact goes through the
            // proxy, including the connection test.
            sms.UseProxy = true;
            sms.ProxyAddress = SmsGateway.Url;
        }

        static void ChecksItsConnection(ISmsUtil sms, string path, string expectedError)
        {
            string error;
            // The connection test must return 1 with the right login and 0 with the gateway's own
            // error text for a wrong password. It must also return 0 with a connection message
            // when no server listens. The password is changed on the caller's object and is left
            // wrong afterwards.
            Assert.Equal(1, sms.TestWebService(SmsGateway.Url + path, out error));
            sms.Password = "wrong";
            Assert.Equal(0, sms.TestWebService(SmsGateway.Url + path, out error));
            Assert.Equal(expectedError, error);
            Assert.Equal(0, sms.TestWebService("http://127.0.0.1:" + LocalServer.FreePort() + "/", out error));
            Assert.Contains("Error testing connection", error);
        }

        [Fact]
        public void MagfaSmsUtilSendsAndReports()
        {
            ISmsUtil sms = Login<MagfaSmsUtil>();
            long[] ids = SendTwo(sms, null, 0);
            Assert.Equal(1, sms.GetSmsStatus(ids[0].ToString()));
            Assert.Equal(new[] { 1, 1, -1 }, sms.GetSmsStatus(new List<long> { ids[0], ids[1], 42 }));
            UsesTheProxy(sms);
            Assert.Equal(1, sms.GetSmsStatus(ids[1].ToString()));
            ChecksItsConnection(sms, "magfa", MagfaErrorCodes.getDescriptionForCode(19));

            // 91 messages go as a batch of 90 and one of a single message, which keeps its own id.
            ISmsUtil many = Login<MagfaSmsUtil>();
            for (int i = 0; i < 91; i++)
                many.AddSmsInfo("Salaam", "0912" + (1000000 + i), "3000123", null, 0);
            string error;
            Assert.Equal(0, many.SendSms(out error));
            List<long> manyIds = SentIds(many, 91);
            // A HashSet count of 91 shows that every message got its own id, including the one in
            // the second batch.
            Assert.Equal(91, new HashSet<long>(manyIds).Count);
            Assert.All(many.GetSmsStatus(manyIds), status => Assert.Equal(1, status));
        }

        [Fact]
        public void SmsUtilSendsAndReports()
        {
            ISmsUtil sms = Login<SmsUtil>();
            long[] ids = SendTwo(sms, null, 0);
            Assert.Equal(new[] { 1, 1 }, sms.GetSmsStatus(new List<long>(ids)));
            Assert.Equal(-1, sms.GetSmsStatus("42"));
            UsesTheProxy(sms);
            Assert.Equal(1, sms.GetSmsStatus(ids[1].ToString()));
            ChecksItsConnection(sms, "magfa", MagfaErrorCodes.getDescriptionForCode(19));
        }

        [Fact]
        public void MagfaRejectionsReachTheCaller()
        {
            // A sender of another account is rejected for its own message only.
            ISmsUtil sms = Login<SmsUtil>();
            sms.AddSmsInfo("Salaam", "09121234567", "3000123", null, 0);
            sms.AddSmsInfo("Salaam", "09121234567", "3000789", null, 0);
            string error, id, description;
            Assert.Equal(0, sms.SendSms(out error));
            sms.GetSmsId(1, out id, out description);
            // For a rejected message the id slot holds the gateway's error code, and the
            // description holds its text from MagfaErrorCodes.
            Assert.Equal("20", id);
            Assert.Equal(MagfaErrorCodes.getDescriptionForCode(20), description);

            // A request rejected whole gets one code, which MagfaSmsUtil gives every message.
            ISmsUtil wrongDomain = new MagfaSmsUtil("fenra", "secret", "other.example");
            wrongDomain.AddSmsInfo("Salaam", "09121234567", "3000123", null, 0);
            wrongDomain.AddSmsInfo("Dorood", "09351234567", "3000123", null, 0);
            Assert.Equal(0, wrongDomain.SendSms(out error));
            wrongDomain.GetSmsId(1, out id, out description);
            // Index 1 is checked because the second message gets the same request-wide code as the
            // first.
            Assert.Equal("19", id);
            Assert.Equal(MagfaErrorCodes.getDescriptionForCode(19), description);
        }

        [Fact]
        public void ADPSmsUtilSendsAndReports()
        {
            ISmsUtil sms = Login<ADPSmsUtil>();
            long[] ids = SendTwo(sms, null, 0);
            // This gateway reports status 4 for these messages where the others report 1, and a
            // list lookup still gives -1 for the unknown id.
            Assert.Equal(4, sms.GetSmsStatus(ids[1].ToString()));
            Assert.Equal(new[] { 4, 4, -1 }, sms.GetSmsStatus(new List<long> { ids[0], ids[1], 42 }));
            ChecksItsConnection(sms, "adp", ADPErrorCodes.getAdpDescriptionForCode(2));
        }

        [Fact]
        public void ADPSmsUtilSendsAgainOnTheSameObject()
        {
            ISmsUtil sms = Login<ADPSmsUtil>();
            long[] first = SendTwo(sms, null, 0);
            // After sends of two and one, the three new messages still go as one batch, with the
            // batch's first sender.
            sms.AddSmsInfo("Three", "09121234567", "3000123", null, 0);
            sms.AddSmsInfo("Four", "09121234567", "3000123", null, 0);
            sms.AddSmsInfo("Five", "09121234567", "3000456", null, 0);
            string error;
            Assert.Equal(0, sms.SendSms(out error));
            List<long> ids = SentIds(sms, 3);
            Assert.All(ids, id => Assert.True(id > first[1], id.ToString()));
            Assert.Equal(3, new HashSet<long>(ids).Count);
            Assert.Contains("from 983000123 to 989121234567: Five", gateway.OutputWhen(": Five"));
        }

        [Fact]
        public void ADPSmsUtilSendsThroughRest()
        {
            ISmsUtil sms = Login<ADPSmsUtil>();
            // An api key with typeUrl 2 sends the message through the REST path.
            sms.AddSmsInfo("Rest one", "09121234567", "3000123", "fenra-api-key", 2);
            string error;
            Assert.Equal(0, sms.SendSms(out error));
            Assert.Contains("from 983000123 to 989121234567: Rest one", gateway.OutputWhen("Rest one"));

            // A sender of another account: the gateway's error reaches ErrDescrption.
            ISmsUtil other = Login<ADPSmsUtil>();
            other.AddSmsInfo("Rest two", "09121234567", "3000789", "fenra-api-key", 2);
            Assert.Equal(0, other.SendSms(out error));
            // Here SendSms still returns 0, and the gateway's rejection shows only in the error
            // text.
            Assert.Contains("INVALID SHORT NUMBER", error);

            ISmsUtil wrongKey = Login<ADPSmsUtil>();
            wrongKey.AddSmsInfo("Rest three", "09121234567", "3000123", "wrong-key", 2);
            Assert.Equal(-1, wrongKey.SendSms(out error));
        }

        [Fact]
        public void FPSmsUtilSendsAndReports()
        {
            ISmsUtil sms = Login<FPSmsUtil>();
            long[] ids = SendTwo(sms, null, 0);
            Assert.Equal(1, sms.GetSmsStatus(ids[0].ToString()));
            Assert.Equal(new[] { 1, -1 }, sms.GetSmsStatus(new List<long> { ids[1], 42 }));
            // This gateway's wrong-login text is compared as a literal rather than looked up in
            // FPErrorCodes.
            ChecksItsConnection(sms, "fp", "Invalid Username_Password or Disable Account");

            ISmsUtil poor = new FPSmsUtil("poor", "poor-secret", "poor.example");
            poor.AddSmsInfo("One", "09121234567", "3000789", null, 0);
            poor.AddSmsInfo("Two", "09121234567", "3000789", null, 0);
            string error, id, description;
            Assert.Equal(0, poor.SendSms(out error));
            poor.GetSmsId(1, out id, out description);
            // An account without credit gets code 2 in the id slot of the second message, with the
            // matching FPErrorCodes text as its description.
            Assert.Equal("2", id);
            Assert.Equal(FPErrorCodes.getFPDescriptionForCode(2), description);
        }

        [Fact]
        public void ModirpayamakUtilSendsWithAndWithoutAnApiKey()
        {
            ISmsUtil sms = Login<modirpayamakUtil>();
            long[] ids = SendTwo(sms, null, 0);
            Assert.Equal(new[] { 1, 1 }, sms.GetSmsStatus(new List<long>(ids)));
            UsesTheProxy(sms);
            Assert.Equal(new[] { 1, 1 }, sms.GetSmsStatus(new List<long>(ids)));

            ISmsUtil withKey = Login<modirpayamakUtil>();
            // The same shared steps must pass when the util is given an api key and typeUrl 2.
            long[] keyIds = SendTwo(withKey, "fenra-api-key", 2);
            Assert.Equal(1, withKey.GetSmsStatus(keyIds[1].ToString()));

            string error;
            Assert.Equal(1, sms.TestWebService(SmsGateway.Url + "ippanel/webservice", out error));
            ISmsUtil noLogin = new modirpayamakUtil();
            Assert.Equal(0, noLogin.TestWebService(SmsGateway.Url + "ippanel/webservice", out error));
            Assert.Equal("please set the domain & username & password", error);
            Assert.Equal(0, sms.TestWebService("http://127.0.0.1:" + LocalServer.FreePort() + "/", out error));

            ISmsUtil wrongLine = Login<modirpayamakUtil>();
            wrongLine.AddSmsInfo("Salaam", "09121234567", "3000789", null, 0);
            Assert.Equal(0, wrongLine.SendSms(out error));
            // A sender line that the account does not own leaves SendSms at 0 and puts the
            // description for code 3 into the error text.
            Assert.Equal(ModirpayamakErrorCodes.getModirpayamakDescriptionForCode(3, ""), error);
        }
    }
}
