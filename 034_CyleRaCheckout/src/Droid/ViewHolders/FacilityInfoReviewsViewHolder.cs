/*
 * Binds a facility's name, address, review count and average rating into a list row, and passes
 * taps on the write-review text to WriteReviewAction. Setting AverageReview fills the rating bar
 * and also decides whether the rating container is shown. HasReviews reads that visibility back,
 * so it reflects the last AverageReview assignment.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class FacilityInfoReviewsViewHolder : RecyclerView.ViewHolder, IFacilityInfoReviewsView
    {
        readonly TextView CourseNameView;
        readonly TextView CourseAddressView;
        readonly TextView RatingTextView;
        readonly RatingBar RatingBar;
        public readonly View RatingContainer;
        public readonly TextView WriteReviewView;
        /// <summary>
        /// Star count applied to the rating bar whenever a rating is set. Subclasses can override
        /// the default of five.
        /// </summary>
        protected virtual int Max { get; set; } = 5;

        public FacilityInfoReviewsViewHolder(View view) : base(view)
        {
            CourseNameView = view.FindViewById<TextView>(Resource.Id.course_name);
            CourseAddressView = view.FindViewById<TextView>(Resource.Id.course_address);
            RatingTextView = view.FindViewById<TextView>(Resource.Id.rating_text);
            RatingBar = view.FindViewById<RatingBar>(Resource.Id.rating_bar);
            RatingContainer = view.FindViewById(Resource.Id.rating_container);
            WriteReviewView = view.FindViewById<TextView>(Resource.Id.write_course_review);
            // WriteReviewAction is read at tap time, so it can be assigned or replaced after
            // construction.
            WriteReviewView.Click += (sender, e) =>
            {
                WriteReviewAction?.Invoke();
            };
        }

        public string CourseName
        {
            set => CourseNameView.Text = value;
        }

        public string CourseAddress
        {
            set => CourseAddressView.Text = value;
        }

        public string ReviewsCount
        {
            set => RatingTextView.Text = value;
        }

        public decimal? AverageReview
        {
            set
            {
                // Null means no rating: the bar and the text color are left untouched and only the
                // container is hidden. For example, 4.5m sets a rating of 4.5 out of five stars
                // and colors the count text with the accent color.
                bool hasValue = value != null;
                if (hasValue)
                {
                    RatingBar.Rating = Convert.ToSingle(value);
                    RatingBar.NumStars = this.Max;
                    var resId = ContextCompat.GetColor(ItemView.Context, Resource.Color.accent);
                    Color accentColor = new Color(resId);
                    RatingTextView.SetTextColor(accentColor);
                }
                RatingContainer.Visibility = hasValue ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public bool HasReviews() => RatingContainer.Visibility == ViewStates.Visible;

        /// <summary>
        /// True hides the write-review text with Gone, so it takes no layout space.
        /// </summary>
        public bool WriteReviewHidden
        {
            set => WriteReviewView.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
        }

        public Action WriteReviewAction { get; set; }
    }
}
