/*
 * Exercises the frame classes end to end: a request wrapped and unwrapped through Base64, a
 * response through DES, frames with a bad length field, the key exchange between two ProtocolDHKey
 * objects, and BNModExp on one- and two-digit numbers.
 */
using Newtonsoft.Json;
using Top.Common.Helper;
using Top.Common.Protocol;
using Xunit;

namespace Top.Common.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestFrameComesBackThroughBase64()
        {
            ReqFrameEntity<string> request = new ReqFrameEntity<string>();
            request.ProtocolName = "GetCompany";
            request.ProtocolData = "种子追溯";
            ProtocolOperReq client = new ProtocolOperReq();
            client.FrameJsonStr = JsonConvert.SerializeObject(request);
            Assert.True(client.GenEncStr());
            // A request frame starts with two characters for the method (00 here), then the
            // encoded length as eight zero-padded digits, then 22 '#' characters before the body.
            Assert.StartsWith("00" + client.EncJsonStrLen.ToString("D8") + new string('#', 22), client.EncStr);

            ProtocolOperReq server = new ProtocolOperReq();
            server.EncStr = client.EncStr;
            Assert.True(server.GenJsonStr());
            ReqFrameEntity<string> received = JsonConvert.DeserializeObject<ReqFrameEntity<string>>(server.FrameJsonStr);
            Assert.Equal("GetCompany", received.ProtocolName);
            Assert.Equal("种子追溯", received.ProtocolData);
            // The JSON names ProtocolName pn, so the wire names differ from the property names.
            Assert.Contains("\"pn\":\"GetCompany\"", server.FrameJsonStr);
        }

        [Fact]
        public void ResponseFrameComesBackThroughDes()
        {
            ResFrameEntity<string> response = new ResFrameEntity<string>();
            response.Result = 3;
            response.ResultData = "OK";
            ProtocolOperRes server = new ProtocolOperRes();
            server.SecurityMethod = enumSecurityMethod.DES;
            server.SecurityKey = "Top12345";
            server.FrameJsonStr = JsonConvert.SerializeObject(response);
            Assert.True(server.GenEncStr());

            ProtocolOperRes client = new ProtocolOperRes();
            client.SecurityKey = "Top12345";
            client.EncStr = server.EncStr;
            Assert.True(client.GenJsonStr());
            // The receiving side never set SecurityMethod; GenJsonStr read DES from the frame.
            Assert.Equal(enumSecurityMethod.DES, client.SecurityMethod);
            ResFrameEntity<string> result = JsonConvert.DeserializeObject<ResFrameEntity<string>>(client.FrameJsonStr);
            Assert.Equal(3, result.Result);
            Assert.Equal("OK", result.ResultData);

            // DES3 and AES are not implemented: a frame that names them is neither made nor read as Base64.
            server.SecurityMethod = enumSecurityMethod.AES;
            Assert.False(server.GenEncStr());
            // The first two characters, the method field, become 30, a code for which reading
            // fails.
            client.EncStr = "30" + server.EncStr.Substring(2);
            Assert.False(client.GenJsonStr());
        }

        [Fact]
        public void SplitEncStrRefusesAShortFrameAndAWrongLength()
        {
            // body is four characters long, as the passing response frame below shows.
            string body = DESHelper.ToBase64Str("{}");
            ProtocolOperReq request = new ProtocolOperReq();
            // A header with no body is refused.
            request.EncStr = "00" + "00000004" + new string('#', 22);
            Assert.False(request.GenJsonStr());
            // A length field of 5 for a 4-character body is refused.
            request.EncStr = "00" + "00000005" + new string('#', 22) + body;
            Assert.False(request.GenJsonStr());

            ProtocolOperRes response = new ProtocolOperRes();
            // Response frames have six '#' after the length instead of 22.
            response.EncStr = "00" + "00000004" + "######";
            Assert.False(response.GenJsonStr());
            response.EncStr = "00" + "00000005" + "######" + body;
            Assert.False(response.GenJsonStr());
            response.EncStr = "00" + "00000004" + "######" + body;
            // A length of 4 matches the body, so this frame parses.
            Assert.True(response.GenJsonStr());
        }

        [Fact]
        public void TwoSidesThatSwapSwitchParamGetTheSameKey()
        {
            ProtocolDHKey alice = new ProtocolDHKey();
            ProtocolDHKey bob = new ProtocolDHKey();
            string aliceParam = alice.SwitchParam;
            // alice's own parameter is saved before it is overwritten, then each side takes the
            // other's.
            alice.SwitchParam = bob.SwitchParam;
            bob.SwitchParam = aliceParam;
            Assert.Equal(alice.GetPriKey(), bob.GetPriKey());
        }

        [Fact]
        public void BNModExpWorksOnLeastSignificantDigitsFirst()
        {
            DiffieHellmanHelper helper = new DiffieHellmanHelper();
            uint[] w = new uint[1];
            // With one digit: 4^13 = 67108864, and 67108864 - 497 * 135027 = 445.
            helper.BNModExp(w, new uint[] { 4 }, new uint[] { 13 }, new uint[] { 497 }, 1);
            Assert.Equal(445u, w[0]);
            // (2^32)^2 mod (2^33 + 1) = 2^33 + 1 - 2^31 = 0x1_80000001
            uint[] w2 = new uint[2];
            // Digits go low first: {0, 1} is 2^32, {2, 0} is 2 and {1, 2} is 2^33 + 1.
            helper.BNModExp(w2, new uint[] { 0, 1 }, new uint[] { 2, 0 }, new uint[] { 1, 2 }, 2);
            Assert.Equal(new uint[] { 0x80000001, 1 }, w2);
        }
    }
}
