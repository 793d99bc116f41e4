using TALTAREL.MobHelper;
using TALTAREL.Models;
using Xunit;

namespace TALTAREL.Tests
{
    public class MobileServiceTests
    {
        [Fact]
        public void AWrongSignatureIsRefused()
        {
            FetchBuildVerRequest request = new FetchBuildVerRequest { dateStamp = "20261213", serviceName = "CheckBuildVersion", companyCode = "100", deviceId = "DEV1", buildVer = "1.0", platformVer = "android" };
            request.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", request.dateStamp, request.serviceName, request.companyCode, "OTHER-DEVICE");
            ApiResponseData answer = new WS_MobileAPI().CheckBuildVersion(request).ApiResponse;
            Assert.Equal(Constants.FAILURE_CODE, answer.StatusCode);
            Assert.Equal("Authentication is failed", answer.Details);
        }

        [Fact]
        public void ARequestMissingARequiredFieldIsInvalid()
        {
            ApiResponseData answer = new WS_MobileAPI().CheckBuildVersion(new FetchBuildVerRequest { signature = "x", serviceName = "CheckBuildVersion", dateStamp = "20261213", deviceId = "DEV1" }).ApiResponse;
            Assert.Equal(Constants.FAILURE_CODE, answer.StatusCode);
            Assert.Equal(Constants.INVALID_REQUEST, answer.Details);
        }
    }
}
