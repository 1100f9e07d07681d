using CyleRa.Business;
using CyleRa.CoursePlay.Droid.DataAnalysis;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Account.Service;
using CyleRa.CoursePlay.Service.DataAnalysis;
using CyleRa.CoursePlay.Service.SponsorCofigs;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// Statistics of the signed-in golfer; services come from the Locator.
    /// </summary>
    public class DataAnalysisFragment : BaseDataAnalysisFragment
    {
        protected override IDataAnalysisApi DataAnalysisApi => Locator.Get<IDataAnalysisApi>();
        protected override IDataAnalisysApiConverter DataAnalisysApiConverter => Locator.Get<IDataAnalisysApiConverter>();
        protected override IGpsAccountService GpsAccountService => Locator.Get<IGpsAccountService>();
        protected override ICoursePlaySponsorConfigService ScorecardSponsorConfig => Locator.Get<ICoursePlaySponsorConfigService>();
    }
}
