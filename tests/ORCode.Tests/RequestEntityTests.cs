/*
 * Calls GetCompanyInfo against a local server on port 8765 and checks a known token, an unknown
 * one and an unreachable port.
 */
using ORCode.OpenApi;
using Xunit;

namespace ORCode.Tests
{
    // Needs the stub server that .ci/run starts: python3 stubs/openapi/openapi.py 8765
    public class RequestEntityTests
    {
        [Fact]
        public void GetCompanyInfoGivesTheCompanyOfAKnownTokenAndNullOtherwise()
        {
            string url = "http://127.0.0.1:8765/company";
            Assert.Equal("示例种业有限公司", RequestEntity.GetCompanyInfo(url, "demo-app-key", "demo-app-secret", "demo-token").company_name);
            Assert.Null(RequestEntity.GetCompanyInfo(url, "demo-app-key", "demo-app-secret", "unknown-token"));
            // Nothing listens on port 1, so the connection fails and the caught exception gives
            // null.
            Assert.Null(RequestEntity.GetCompanyInfo("http://127.0.0.1:1/company", "demo-app-key", "demo-app-secret", "demo-token"));
        }
    }
}
