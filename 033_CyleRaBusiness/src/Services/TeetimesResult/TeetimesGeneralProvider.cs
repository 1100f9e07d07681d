namespace CyleRa.Business.Services.TeetimesResult
{
    using CyleRa.Business.Service;
    using CyleRa.Model;
    using Cylera.Mobile.TeetimesResult.Models;
    using Cylera.Mobile.TeetimesResult.Providers;

    /// <summary>
    /// Reports each course summary's first appearance in the results as an impression: a featured
    /// (PMP) impression for a promoted course, a standard one otherwise.
    /// </summary>
    public class TeetimesGeneralProvider : ITeetimesGeneralProvider
    {
        /// <summary>
        /// The platform registers the analytics after the app's modules, so it is looked up when
        /// an impression is reported.
        /// </summary>
        protected IAnalyticsService Analytics => Locator.Get<IAnalyticsService>();

        public void OnTeetimeSummaryAppearedOnScreen(ItemResult item, int index, bool isFirstTime, bool fromMap)
        {
            if (!isFirstTime || !(item is ItemSummaryResult summary))
                return;

            var label = string.Format(AnalyticsConstant.PMP_LABEL_FORMAT, summary.CourseName, summary.Id);
            if (summary.IsFeatured)
            {
                Analytics.OnEvent(AnalyticsConstant.FEATURE_IMPRESSION_EVENT, AnalyticsConstant.FEATURE_IMPRESSION_CATEGORY,
                    AnalyticsConstant.FEATURE_IMPRESSION_ACTION, label);
            }
            else
            {
                Analytics.OnEvent(AnalyticsConstant.STANDARD_IMPRESSION_EVENT, AnalyticsConstant.STANDARD_IMPRESSION_CATEGORY,
                    AnalyticsConstant.STANDARD_IMPRESSION_ACTION, label);
            }
        }
    }
}
