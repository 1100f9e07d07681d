using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Text;
using Android.Text.Style;
#pragma warning disable 618
using Android.Views;
#pragma warning restore
using Android.Widget;

using FFImageLoading;
using FFImageLoading.Work;

using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
	/// <summary>
	/// Represents an Android View Holder for holding items of type <see cref="ItemSummaryResult"/>.
	/// </summary>
	public class SummaryItemResultViewHolder : BaseResultViewHolder
	{
        /// <summary>
        /// Gets a reference to the left side badge view defined in Xml markup.
        /// </summary>
        public virtual TextView PromoDealBadge => ItemView?.FindViewById<TextView>(Resource.Id.deal_badge);

        protected virtual TextView FeaturedBadge => ItemView?.FindViewById<TextView>(Resource.Id.featured_badge);

        protected virtual TextView TopPickBadge => ItemView?.FindViewById<TextView>(Resource.Id.top_pick_badge);

        protected virtual TextView PrivateBadge => ItemView?.FindViewById<TextView>(Resource.Id.private_badge);

        protected virtual ImageView PerksImg => ItemView?.FindViewById<ImageView>(Resource.Id.perks_image);

        protected virtual TextView SmartPlayBadge => ItemView?.FindViewById<TextView>(Resource.Id.smartPlay_badge);

        protected virtual View SpaceAfterFeature => ItemView?.FindViewById<View>(Resource.Id.space_after_feature);

        protected virtual View SpaceAfterPrivate => ItemView?.FindViewById<View>(Resource.Id.space_after_private);

        protected virtual View SpaceAfterPerks => ItemView?.FindViewById<View>(Resource.Id.space_after_perks);

        /// <summary>
        /// Gets the name of the course as a <see cref="TextView"/>.
        /// </summary>
        public TextView CourseName => ItemView?.FindViewById<TextView>(Resource.Id.course_name);

        /// <summary>
        /// Gets the distance from the users current location to the course as a <see cref="TextView"/>.
        /// </summary>
        public TextView CourseDistance => ItemView?.FindViewById<TextView>(Resource.Id.course_distance);

        /// <summary> 
        /// Gets the course's user rating as a <see cref="RatingBar"/>.
        /// </summary>
        public RatingBar RatingBar => ItemView?.FindViewById<RatingBar>(Resource.Id.rating_bar);

        /// <summary>
        /// Gets the total number of reviews the course has as a <see cref="TextView"/>.
        /// </summary>
        public TextView ReviewsNumber => ItemView?.FindViewById<TextView>(Resource.Id.reviews_number);

        /// <summary>
        /// Gets the price range of the tee time as a <see cref="TextView"/>.
        /// </summary>
        public TextView PriceRange => ItemView?.FindViewById<TextView>(Resource.Id.price_range);

        /// <summary>
        /// Gets the datetime of the tee time as a <see cref="TextView"/>.
        /// </summary>
        public TextView TimeRange => ItemView?.FindViewById<TextView>(Resource.Id.time_range);

        /// <summary>
        /// Maps the badge type to respective view.
        /// </summary>
        protected Dictionary<BadgeType, View> BadgeToViewMap => new()
        {
            { BadgeType.PromoDeal, PromoDealBadge },
            { BadgeType.LimitedTimeOffer, PromoDealBadge },
            { BadgeType.TopPick, TopPickBadge },
            { BadgeType.FeaturedData, FeaturedBadge },
            { BadgeType.PrivateData, PrivateBadge },
            { BadgeType.PerksData, PerksImg },
            { BadgeType.SmartPlayData, SmartPlayBadge },
        };

        /// <summary>
        /// A contructor for the <see cref="SummaryItemResultViewHolder"/> class.
        /// </summary>
        /// <param name="itemView">An <see cref="View"/>(Android) representative of what an item in the RecyclerView looks like.</param>
        /// <param name="selectableId">Resource Id referencing the parent layout of the </param>
        public SummaryItemResultViewHolder(View itemView, int selectableId) : base(itemView, selectableId)
        {
        }

        /// <summary>
        /// Draw the missing details.
        /// </summary>
        public virtual SummaryItemResultViewHolder Initialize()
        {
            // A step of 0.1 lets the bar show fractional averages such as 3.7 instead of snapping
            // to whole or half stars.
            RatingBar.StepSize = 0.1f;
            // The perks image is loaded once per holder here, not per bind, so every recycled row
            // shares the same badge image.
            if (BadgeUtil.TryGetBadgeURL(out var badgeImageUrl))
            {
                var taskParameter = ImageService.Instance.LoadUrl(badgeImageUrl);

                // If the image fails to load, the perks view is hidden so an empty image slot is
                // not left in the badge row.
                taskParameter
                    .Error(ex => PerksImg.Visibility = ViewStates.Gone)
                    .Into(PerksImg);
            }

            return this;
        }

        /// <summary>
        /// Sets the given <see cref="BadgeType"/> on the given <see cref="TextView"/> badge.
        /// </summary>
        /// <param name="badge">The badge to set the text to.</param>
        /// <param name="badgeType">The badge type to set it to.</param>
        protected virtual void SetBadgeText(TextView badge, BadgeType badgeType)
        {
            if (badge is not null)
            {
                badge.Text = BadgeUtil.GetBadgeText(badgeType);
            }
        }

        /// <summary>
        /// Sets the UI with the data from the given <paramref name="item"/>.
        /// </summary>
        /// <param name="activity">The context to send to the layout inflater.</param>
        /// <param name="item">The provided item.</param>
        public virtual void SetUi(Activity activity, ItemSummaryResult item, int position, bool addMarginTop, bool isRichMediaOn = false)
        {
            // Distances are rounded to one decimal before the check, so 0.04 rounds to 0 and hides
            // the label, while 0.05 shows as "0.1 mi".
            double roundedDistance = Math.Round(item.Distance, 1);
            if (roundedDistance > 0)
            {
                CourseDistance.Text = $"{roundedDistance} mi";
                CourseDistance.Visibility = ViewStates.Visible;
            }
            else
            {
                CourseDistance.Visibility = ViewStates.Gone;
            }

            RatingBar.Rating = (float)item.AverageRatings;
            // Both views are made visible up front so a recycled holder that hid them for an
            // earlier item starts from a known state.
            RatingBar.Visibility = ReviewsNumber.Visibility = ViewStates.Visible;

            // With no average rating the review count is made Invisible rather than Gone, so it
            // keeps its space and the row layout does not shift.
            if (item.AverageRatings > decimal.Zero)
            {
                ReviewsNumber.Visibility = ViewStates.Visible;
                ReviewsNumber.Text = $"{ item.ReviewCount }";

            }
            else
            {
                ReviewsNumber.Visibility = ViewStates.Invisible;
            }

            SetupBadges(item, isRichMediaOn);

            CourseName.Text = item.CourseName;

            PriceRange.Text = item.PriceRangeFormatted;

            // The time range is set last and reuses a cached styled string on the item when one
            // exists.
            SetDateRange(item);
        }

        public virtual void SetDateRange(ItemSummaryResult item)
        {
            // A styled date cached on the item is reused, so the spans are built only the first
            // time an item is bound.
            SpannableString dateRangeSpannable = item?.StyledDate as SpannableString;
            if (dateRangeSpannable is null)
            {
                // When neither a styled date nor a formatted range exists, the time view is set to
                // null and shows nothing.
                string dateRange = item.DateRangeFormatted;

                if (dateRange is not null)
                {
                    dateRangeSpannable = new SpannableString(dateRange);

                    foreach (int indexOfDateRangeAmPm in item.IndexesOfDateRangeAmPm)
                    {
                        // Each index marks the start of a two-character AM/PM marker, which is
                        // drawn at 80% size. For example, an index of 5 styles characters 5 and 6.
                        dateRangeSpannable.SetSpan(new RelativeSizeSpan(.8f), indexOfDateRangeAmPm, indexOfDateRangeAmPm + 2, SpanTypes.ExclusiveExclusive);
                    }

                    // Storing the result on the item avoids rebuilding the spans when the same row
                    // is bound again after scrolling.
                    item.StyledDate = dateRangeSpannable;
                }
            }

            TimeRange.TextFormatted = dateRangeSpannable;
        }

        public virtual void SetElreLixUi()
        {
            // Only the top-pick badge background changes for this mode; a null badge is skipped.
            TopPickBadge?.SetBackgroundResource(Resource.Drawable.shape_badge_top_pick_elrelix);
        }

        /// <summary>
        /// Gets a <see cref="View"/> object that represents the corresponding UI for the given type of badge.
        /// </summary>
        /// <param name="badgeType">The type of badge to get the UI View for.</param>
        protected virtual View GetBadgeView(BadgeType badgeType)
        {
            // Badge types with no entry in the map return null, and callers skip them.
            return BadgeToViewMap.ContainsKey(badgeType) ? BadgeToViewMap[badgeType] : null;
        }

        /// <summary>
        /// Sets up what badges are visible on the teetime and sends it to be processed.
        /// </summary>
        /// <param name="item">The <see cref="ItemSummaryResult"/> being processed.</param>
        /// <param name="isRichMediaOn">A boolean flag denoting whether interactive maps are on or not.</param>
        public virtual void SetupBadges(ItemSummaryResult item, bool isRichMediaOn)
        {
            // Every badge is hidden first because holders are recycled and may still show badges
            // from a previous item. PromoDeal and LimitedTimeOffer share one view, so that view is
            // hidden twice, which is harmless.
            foreach ((_, var view) in BadgeToViewMap)
            {
                view.Visibility = ViewStates.Gone;
            }

            IList<BadgeType> visibleBadges = BadgeUtil.GetAllVisibleBadges(item);
            // With no visible badges the method returns before the spacing adjustment, so spacers
            // keep their last state.
            if (visibleBadges == null || visibleBadges.Count == 0)
            {
                return;
            }

            foreach (BadgeType badge in visibleBadges)
            {
                View v = GetBadgeView(badge);
                if (v == null)
                {
                    continue;
                }

                // Visibility is set before the per-type styling so SetCustomBadgeUi can rely on
                // the badge being shown.
                v.Visibility = ViewStates.Visible;

                if (v is TextView txBadge)
                {
                    SetBadgeText(txBadge, badge);
                }

                SetCustomBadgeUi(v, badge, item);
            }

            // Spacing is adjusted after all badges are processed, so when rich media is off it
            // hides every spacer the loop may have shown.
            SetRichMediaBadgeSpacing(isRichMediaOn);
        }

        protected virtual void SetRichMediaBadgeSpacing(bool isRichMediaOn)
        {
            if (isRichMediaOn) return;

            // When rich media is off, all three spacers are hidden regardless of which badges are
            // visible.
            SpaceAfterFeature.Visibility = ViewStates.Gone;
            SpaceAfterPrivate.Visibility = ViewStates.Gone;
            SpaceAfterPerks.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Controls color and TextView text size unique to certain badge types.
        /// </summary>
        /// <param name="badgeView">The visible badge</param>
        /// <param name="badge">The <see cref="BadgeType"/> that determines UI distinctness</param>
        /// <param name="item">The teetime <see cref="ItemSummaryResult"/> with given <see cref="BadgeType"/></param>
        protected virtual void SetCustomBadgeUi(View badgeView, BadgeType badge, ItemSummaryResult item)
        {
            switch (badge)
            {
                case BadgeType.FeaturedData:
                case BadgeType.TopPick:
                    SpaceAfterFeature.Visibility = ViewStates.Visible;
                    break;
                case BadgeType.PrivateData:
                    // The private spacer is shown only when no featured or top-pick badge precedes
                    // it; otherwise the feature spacer separates them.
                    SpaceAfterPrivate.Visibility = (BadgeUtil.IsBadgeVisible(item, BadgeType.FeaturedData) || BadgeUtil.IsBadgeVisible(item, BadgeType.TopPick)) ? ViewStates.Gone : ViewStates.Visible;
                    SpaceAfterFeature.Visibility = (BadgeUtil.IsBadgeVisible(item, BadgeType.FeaturedData) || BadgeUtil.IsBadgeVisible(item, BadgeType.TopPick)) ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case BadgeType.PerksData:
                    // The perks spacer is dropped when any earlier badge (featured, top pick or
                    // private) already provides separation.
                    SpaceAfterPerks.Visibility = (BadgeUtil.IsBadgeVisible(item, BadgeType.FeaturedData) || BadgeUtil.IsBadgeVisible(item, BadgeType.TopPick) || BadgeUtil.IsBadgeVisible(item, BadgeType.PrivateData)) ? ViewStates.Gone : ViewStates.Visible;
                    SpaceAfterFeature.Visibility = (BadgeUtil.IsBadgeVisible(item, BadgeType.FeaturedData) || BadgeUtil.IsBadgeVisible(item, BadgeType.TopPick)) ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case BadgeType.SmartPlayData:
                    // The perks spacer separates SmartPlay from the perks image, so it is shown
                    // only when perks is visible.
                    SpaceAfterPerks.Visibility = BadgeUtil.IsBadgeVisible(item, BadgeType.PerksData) ? ViewStates.Visible : ViewStates.Gone;
                    break;
            }
        }
    }
}
