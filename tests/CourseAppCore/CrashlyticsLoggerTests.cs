using CrashlyticsKit;
using CyleRa.Business.Service;
using CyleRa.CrashlyticsLib;
using Xunit;

namespace Tests.CourseAppCore
{
    [Collection("CompeteLocator")]
    public class CrashlyticsLoggerTests
    {
        [Fact]
        public void CustomValues_ReachCrashlytics_UnderTheirOwnType()
        {
            ExceptionService.Logger = new CrashlyticsExceptionLogger();
            try
            {
                ExceptionService.SetCustomValue("GNAuthenticated", true);
                ExceptionService.SetCustomValue("Retries", 3);
                ExceptionService.SetCustomValue("MissingCheckoutManager", "tee-time");
            }
            finally
            {
                ExceptionService.Logger = null;
            }

            var values = ((Crashlytics.Reporter)Crashlytics.Instance).Values;
            Assert.Equal(true, values["GNAuthenticated"]);
            Assert.Equal(3L, values["Retries"]);
            Assert.Equal("tee-time", values["MissingCheckoutManager"]);
        }
    }
}
