/*
 * Builds the list of sections for a golf course details screen from three remote sources: IxraNex
 * course and listing data, facility reviews, and facility details. LoadDetails starts the three
 * loads at once, and each load stores its result in a protected property. Once all three succeed,
 * CombineResults merges them into an ordered list of items and passes it to the view manager.
 * SortBy sets a new review order and rebuilds that same list. The busy indicator is turned on at
 * the start of a load and turned off when it ends, whether it succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.IxraNex.Api;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.CourseDetails
{
    /// <summary>
    /// Subclasses can change any step, because every load, merge and rating helper is virtual.
    /// </summary>
    public class CourseDetailsViewModel
    {
        /// <summary>
        /// This is the only receiver of results, errors and busy state, so the constructor refuses
        /// null.
        /// </summary>
        protected readonly ICourseDetailsViewManager viewManager;

        /// <summary>
        /// Each access calls ServiceLocator.Get, so the three providers are looked up at use rather
        /// than captured at construction.
        /// </summary>
        protected ICourseDetailsApiProvider CourseDetailsApiProvider => ServiceLocator.Get<ICourseDetailsApiProvider>();

        protected IFacilityApiProvider FacilityApiProvider => ServiceLocator.Get<IFacilityApiProvider>();

        protected IConfigurationProvider Configuration => ServiceLocator.Get<IConfigurationProvider>();

        /// <summary>
        /// The first course from the IxraNex response. It stays null when the list is null or
        /// empty, and UpdateReviewStats and the gallery both check for that.
        /// </summary>
        protected IxraNexCourse IxraNexCourse { get; set; }

        protected Listing IxraNexListing { get; set; }

        protected ReviewCollection ReviewCollection { get; set; }


        public FacilityDetail FacilityDetail { get; set; }

        /// <summary>
        /// Only SortBy changes this after construction. CombineResults reads it both to sort the
        /// reviews and to tell the summary item which filter is active.
        /// </summary>
        public FilterOptions FilterBy { get; private set; }

        public CourseDetailsViewModel(ICourseDetailsViewManager viewManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException("viewManager");
            // With this default, the first render lists the newest reviews first.
            FilterBy = FilterOptions.MostRecent;
        }

        public virtual void LoadDetails(int facilityId)
        {
            viewManager.IsBusy(true);
            // The three loads share no inputs and write to different properties, so they can run
            // in parallel. FromCurrentSynchronizationContext throws when the calling thread has no
            // synchronization context, so LoadDetails must be called from a thread that has one,
            // such as the UI thread.
            Task.WhenAll(
                LoadIxraNexCourseAsync(facilityId),
                LoadFacilityReviewsAsync(facilityId),
                LoadFacilityDetailsAsync(facilityId)).ContinueWith(t =>
                {
                    // On a fault, t.Exception is an AggregateException that wraps each failed
                    // load, not the first error alone. This branch also calls IsBusy(false), so
                    // the busy state clears after an error.
                    if (t.IsFaulted)
                    {
                        viewManager.OnError(t.Exception);
                        viewManager.IsBusy(false);
                    }
                    else
                    {
                        // This branch does not clear the busy state itself, because CombineResults
                        // ends with IsBusy(false).
                        CombineResults();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
        }


        protected virtual async Task LoadIxraNexCourseAsync(int facilityId)
        {
            var result = await CourseDetailsApiProvider.GetSimpleCourseInfo(facilityId);
            if (result.Success)
            {
                // Only the first course and the first listing are kept. Either one can be null,
                // and the gallery then falls back to the next image source.
                this.IxraNexCourse = result.Result?.Courses?.FirstOrDefault();
                this.IxraNexListing = result.Result?.Listings?.FirstOrDefault();
            }
            else
            {
                // Throwing makes this load's task fault, which sends LoadDetails into its error
                // branch.
                throw result.Error;
            }
        }


        protected virtual async Task LoadFacilityReviewsAsync(int facilityId)
        {
            // The id is passed as a string, so 42 is sent as "42".
            var result = await FacilityApiProvider.GetReviewsByFacility($"{facilityId}");
            if (result.Success)
            {
                this.ReviewCollection = result.Result;
            }
            else
            {
                throw result.Error;
            }
        }

        protected virtual async Task LoadFacilityDetailsAsync(int facilityId)
        {
            var result = await FacilityApiProvider.GetFacilityDetails($"{facilityId}");
            if (result.Success)
            {
                this.FacilityDetail = result.Result;
                // This hook runs as soon as this one load succeeds. The other two loads may not
                // have finished yet, so an override must not rely on IxraNexCourse or
                // ReviewCollection.
                OnFacilityDetailReceived(this.FacilityDetail);
            }
            else
            {
                System.Diagnostics.Debug.WriteLine(
                    "[TTR DEBUG] Exception! " + "CourseDetailsViewModel.LoadFacilityDetailsAsync"
                                              + " MSG: " + result.Error.Message
                                              + "\nStackTrace:" + result.Error.StackTrace);
                throw result.Error;
            }
        }

        /// <summary>
        /// The base version does nothing. Subclasses override it to react early to the facility
        /// details.
        /// </summary>
        protected virtual void OnFacilityDetailReceived(FacilityDetail facilityDetail)
        {
        }

        public virtual void SortBy(FilterOptions filter)
        {
            this.FilterBy = filter;
            // This rebuilds the whole list, not only the reviews. The sorting flag is passed
            // through to OnCourseDetailsReceived.
            CombineResults(sorting: true);
        }

        protected virtual void UpdateReviewStats()
        {
            if (IxraNexCourse is not null)
            {
                // When course data is present, IxraNex figures replace the facility's own rating
                // summary. TotalReviewCount then decides whether the review sections appear at
                // all.
                FacilityDetail.RatingSummary.Value.AverageRating = (decimal)IxraNexCourse.ReviewStats.Stats.OverallRating;
                FacilityDetail.RatingSummary.Value.TotalReviewCount = IxraNexCourse.ReviewStats.Stats.RatingsCount;
                FacilityDetail.RatingSummary.Value.TotalRecommended = IxraNexCourse.ReviewStats.Stats.RecommendedCount;
            }                
        }

        protected virtual void CombineResults(bool sorting = false)
        {
            // This runs inside the try, so a null FacilityDetail or a missing stats chain reaches
            // OnError. The IxraNex numbers overwrite the facility's own
            // rating summary before the summary and review sections read it.
            try
            {
                UpdateReviewStats();
                List<ItemCourseDetailBase> itemCourseDetailList = new List<ItemCourseDetailBase>();

                // Gallery
                ItemGalleryCourseDetail itemCourseDetailGalerry = new ItemGalleryCourseDetail();
                // The items are added in this order: gallery, summary, optional description,
                // optional information, map, optional ad, then the optional review summary and
                // reviews.
                itemCourseDetailGalerry.BadgeImageUrl = FacilityDetail?.GetBadgeImageUrl(Configuration);
                // The image sources are tried in order: course images, then listing images, then
                // the single thumbnail. A source moves on to the next only when its Images is
                // null. An empty Images list gives an empty gallery. Distinct drops repeated URLs.
                itemCourseDetailGalerry.ImagePaths = IxraNexCourse?.Images?.Select(x => viewManager.GetImageUrl(x.Id, ListingsOrCourses.Courses, ImageResolution.ExtraLarge))?.Distinct()?.ToList() ??
                                                     IxraNexListing?.Images?.Select(x => viewManager.GetImageUrl(x.Id, ListingsOrCourses.Listings, ImageResolution.ExtraLarge))?.Distinct()?.ToList() ??
                                                     new () { FacilityDetail.ThumbnailImagePath };

                itemCourseDetailList.Add(itemCourseDetailGalerry);

                // Summary
                ItemCourseDetail itemCourseDetail = new ItemCourseDetail();
                itemCourseDetail.CourseName = FacilityDetail.Name;
                // The address is built as Line1, City, StateProvince PostalCode. The map item
                // reuses this same string.
                itemCourseDetail.Address = String.Format("{0}, {1}, {2} {3}",
                    FacilityDetail.Address.Line1,
                    FacilityDetail.Address.City,
                    FacilityDetail.Address.StateProvince,
                    FacilityDetail.Address.PostalCode);
                // A missing distance is shown as 0.
                itemCourseDetail.Distance = FacilityDetail.Distance ?? 0;
                itemCourseDetail.AverageRatings = FacilityDetail?.RatingSummary?.Value?.AverageRating ?? 0;
                itemCourseDetail.ReviewCount = FacilityDetail?.RatingSummary?.Value?.TotalReviewCount ?? 0;
                itemCourseDetail.ImagePath = FacilityDetail.ThumbnailImagePath;

                // The course statistics stay nullable, so the view can tell a missing value from
                // zero.
                itemCourseDetail.Par = FacilityDetail?.Statistics?.Value?.Par;
                itemCourseDetail.Holes = FacilityDetail?.Statistics?.Value?.Holes;
                itemCourseDetail.Yardage = FacilityDetail?.Statistics?.Value?.Yardage;
                itemCourseDetail.Slope = FacilityDetail?.Statistics?.Value?.Slope;
                itemCourseDetail.Rating = FacilityDetail?.Statistics?.Value?.Rating;

                itemCourseDetailList.Add(itemCourseDetail);

                // Description
                var courseDescriptionInformation = !string.IsNullOrWhiteSpace(FacilityDetail.Description)
                    ? FacilityDetail.Description
                    : string.Empty;
                // Descriptions that are null, empty or only whitespace add no section.
                if (!string.IsNullOrWhiteSpace(courseDescriptionInformation))
                {
                    ItemCourseDescription itemCourseDescription = new ItemCourseDescription();
                    itemCourseDescription.Description = courseDescriptionInformation ?? String.Empty;
                    itemCourseDetailList.Add(itemCourseDescription);
                }

                // Information
                var information = !string.IsNullOrWhiteSpace(FacilityDetail.Information)
                    ? FacilityDetail.Information
                    : string.Empty;
                // Information follows the same rule as the description: blank text adds no
                // section.
                if (!string.IsNullOrWhiteSpace(information))
                {
                    ItemCourseInformation itemCourseInformation = new ItemCourseInformation();
                    itemCourseInformation.Information = information ?? String.Empty;
                    itemCourseDetailList.Add(itemCourseInformation);
                }

                // Map
                ItemMapCourseDetail itemCourseDetailMap = new ItemMapCourseDetail();
                itemCourseDetailMap.CourseName = FacilityDetail.Name;
                itemCourseDetailMap.Address = itemCourseDetail.Address;
                itemCourseDetailMap.Latitude = FacilityDetail?.Latitude;
                itemCourseDetailMap.Longitude = FacilityDetail?.Longitude;
                itemCourseDetailList.Add(itemCourseDetailMap);

                // Ad
                if (Configuration?.CourseDetailsAdsEnabled == true)
                {
                    itemCourseDetailList.Add(new ItemAdSection());
                }

                // Review Summary
                if (FacilityDetail.RatingSummary.Value.TotalReviewCount > 0)
                {
                    // Every sub-rating that is missing shows as 0 in the summary.
                    var secondaryRatings = this.IxraNexCourse?.ReviewStats?.Stats?.SecondaryRatings;
                    var itemReviewSummaryCourseDetail = new ItemReviewSummaryCourseDetail()
                    {
                        ReviewCount = FacilityDetail.RatingSummary.Value.TotalReviewCount,
                        CourseRating = FacilityDetail?.RatingSummary?.Value?.AverageRating ?? 0,
                        OverallRating = secondaryRatings?.OverallFacilitiesCondition ?? 0,
                        ValueRating = secondaryRatings?.ValueForTheMoney ?? 0,
                        PaceofPlayRating = secondaryRatings?.Pace ?? 0,
                        StaffFriendlinessRating = secondaryRatings?.StaffFriendliness ?? 0,
                        CourseLayoutRating = secondaryRatings?.CourseLayout ?? 0,
                        CourseConditionRating = secondaryRatings?.CourseConditions ?? 0,
                        FilterBy = FilterBy
                    };

                    itemCourseDetailList.Add(itemReviewSummaryCourseDetail);

                    // Individual Reviews
                    List<ItemReviewCourseDetail> reviewList = new List<ItemReviewCourseDetail>();
                    // Every row gets the same ProductReviewID, taken from the collection rather
                    // than from the review.
                    foreach (var x in ReviewCollection.Reviews)
                    {
                        // If Rating holds a fraction, the int cast drops it, so 4.5 becomes 4.
                        reviewList.Add(new ItemReviewCourseDetail
                        {
                            UserName = x.UserName,
                            ReviewDate = x.ReviewDate,
                            Rating = (int)x.Rating,
                            ReviewTitle = x.ReviewTitle,
                            ReviewText = x.ReviewText,
                            ProductReviewID = ReviewCollection?.ProductReviewID ?? 0,
                            DateOfPlay = x.DateOfPlay,
                            IsRecommended = x.IsRecommended,
                            VerifiedPurchaser = x.VerifiedPurchaser
                        });
                    }

                    // Apply Sort
                    switch (FilterBy)
                    {
                        // OrderBy and OrderByDescending are stable sorts, so reviews with equal
                        // ratings keep the order they had in the collection.
                        case FilterOptions.Highest:
                            reviewList = reviewList.OrderByDescending(x => x.Rating).ToList();
                            break;
                        case FilterOptions.Lowest:
                            reviewList = reviewList.OrderBy(x => x.Rating).ToList();
                            break;
                        // Any FilterBy value without a case here leaves the reviews in collection
                        // order.
                        case FilterOptions.MostRecent:
                            reviewList = reviewList.OrderByDescending(x => x.ReviewDate).ToList();
                            break;
                    }

                    itemCourseDetailList.AddRange(reviewList);
                }

                viewManager.OnCourseDetailsReceived(itemCourseDetailList, sorting);
            }
            catch (Exception e)
            {
                viewManager.OnError(e);
            }
            // This runs after both success and a caught error.
            viewManager.IsBusy(false);
        }

        /// <summary>
        /// The display-name sub-ratings below come from ReviewCollection. The review summary takes
        /// its values from IxraNexCourse secondary ratings instead.
        /// </summary>
        protected virtual double ValueRating => GetReviewValue("Value For The Money");

        protected virtual double PaceofPlayRating => GetReviewValue("Pace of Play");

        protected virtual double StaffFriendlinessRating => GetReviewValue("Staff Friendliness");

        /// <summary>
        /// Labels are compared after all whitespace is removed, so this also matches a label
        /// written as "Course Layout".
        /// </summary>
        protected virtual double CourseLayoutRating => GetReviewValue("CourseLayout");

        protected virtual double CourseConditionRating => GetReviewValue("Course Conditions");

        protected virtual double CourseConditionOverallRating => GetReviewValue("Conditions of Overall Facilities");

        protected virtual double GetReviewValue(string subRatingName)
        {
            // Both names go through NormalizeText. For example, "Pace of Play" and "pace  of play"
            // both become "paceofplay". With several matches, the first one wins. A missing label
            // or a null collection gives 0.
            return (double)(ReviewCollection?.Subratings?.FirstOrDefault(x => NormalizeText(x.Label) == NormalizeText(subRatingName))?.Value ?? 0);
        }

        protected virtual string NormalizeText(string text)
        {
            // ToLower uses the current culture, and text must not be null.
            return Regex.Replace(text.ToLower(), "\\s+", String.Empty);
        }
    }
}
