using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Settings read by the tee-time results screens. Every member is a get-only property except
    /// GPDealEligible.
    /// </summary>
    public interface IConfigurationProvider
    {
        int EndOffNightHour { get; }

        bool CourseDetailsAdsEnabled { get; }

        /// <summary>
        /// This is the only member returning a Task, so callers must await it rather than read it
        /// like the other settings.
        /// </summary>
        Task<bool> GPDealEligible();

        string CurrencySymbol { get; }

        string SaveExtraDefaultText { get; }

        string GPDealText { get; }

        string GPSavingsText { get; }

        /// <summary>
        /// Configuration to handle badges visibility on teetimes
        /// </summary>
        List<int> HidePrivateBadgeFromChannelIdsList { get; }

        IAlternateTeeTimeConfiguration AlternateTeeTimeWorkflow { get; }

        /// <summary>
        /// Configuration related to sponsor results on filter screen.
        /// </summary>
        IFilterSponsorConfiguration FilterSponsor { get; }

        /// <summary>
        /// Configuration related to Hot Deals sponsor
        /// </summary>
        IHotDealSponsorConfiguration HotDealSponsor { get; }

        /// <summary>
        /// Configuration to handle the Teetime Summary feature
        /// </summary>
        ITeetimeSummaryConfiguration TeetimeSummary { get; }

        /// <summary>
        /// Configuration of the private course feature
        /// </summary>
        IPrivateCourseConfiguration PrivateCourse { get; }
    }
}
