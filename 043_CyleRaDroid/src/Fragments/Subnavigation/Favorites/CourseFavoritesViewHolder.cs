/*
 * Holds one favorite-course row and exposes setters that fill its title, address, rating and
 * circular image. A click on the row raises OnSelectCourse with the stored FacilityDetail.
 * Choosing any item in the row's popup menu raises OnDeleteCourse with the current adapter
 * position and FacilityId. Both values are read when the event fires, so they reflect whatever was
 * last stored.
 */
using System;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Extensions;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Droid.Util;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    using Android.Graphics;
	using Android.Views;
	using Android.Widget;
	using FFImageLoading;
    using FFImageLoading.Transformations;
    using CyleRa.Business.ViewModels.CourseFavorites;
    using static Android.Views.ViewGroup.LayoutParams;

    public class CourseFavoritesViewHolder : RecyclerView.ViewHolder, ICourseFavoriteView
    {
        public EventHandler<ListIndexFacilityIdEventArgs> OnDeleteCourse { get; set; }
        public EventHandler<FacilityDetailsEventArgs> OnSelectCourse { get; set; }

        private TextView CourseName;
        private TextView CourseAddress;
        private View RatingContainer;
        private RatingBar RatingBar;
        private TextView ReviewCount;
        private ImageView networkImageView;

        public CourseFavoritesViewHolder(View itemView, IBitmapImageService imageService) : base(itemView)
        {
            CourseAddress = itemView.FindViewById<TextView>(Resource.Id.tv_course_address);
            CourseName = itemView.FindViewById<TextView>(Resource.Id.tv_course_title);
            RatingContainer = itemView.FindViewById(Resource.Id.ll_star_container);
            RatingBar = itemView.FindViewById<RatingBar>(Resource.Id.rb_star);
            ReviewCount = itemView.FindViewById<TextView>(Resource.Id.tv_reviewcount); ;
            var menuView = itemView.FindViewById<View>(Resource.Id.v_menu_action);
            networkImageView = itemView.FindViewById<ImageView>(Resource.Id.iv_restaurantimage);

            // The progress drawable is tinted once at creation with a multiply filter, so the tint
            // stays across rebinds.
            Color color = ColorUtil.GetColorFromResource(itemView.Context, Resource.Color.course_list_speech_balloon);
            RatingBar.ProgressDrawable.SetColorFilter(color, PorterDuff.Mode.Multiply);
            
            itemView.Click += (s, e) => 
            {
                OnSelectCourse?.Invoke(this, GetFacilityDetailsEventArgs());
            };

            menuView.Click += (sender, e) =>
            {
                // A new popup is built on each tap, so its click handler is attached to a fresh
                // menu every time.
                var subnavMenu = new AndroidX.AppCompat.Widget.PopupMenu(menuView.Context, menuView);
                subnavMenu.Inflate(Resource.Menu.menu_favorite_subnav);
                
                subnavMenu.MenuItemClick += (s1, arg1) => 
                {
                    // AdapterPosition is read at click time, so it follows moves after binding; it
                    // can be NO_POSITION (-1) while the row is being removed.
                    OnDeleteCourse?.Invoke(this, new ListIndexFacilityIdEventArgs { ListIndex = AdapterPosition, FacilityId = FacilityId });
                };

                subnavMenu.Show();
            };
        }

        /// <summary>
        /// Wraps the FacilityDetail current at click time.
        /// </summary>
        private FacilityDetailsEventArgs GetFacilityDetailsEventArgs() => new FacilityDetailsEventArgs { FacilityDetail = FacilityDetail };

        /// <summary>
        /// Read only when the delete action fires; nothing in this class assigns it.
        /// </summary>
        public int FacilityId { get; set; }

        public FacilityDetail FacilityDetail { get; set; }

        public string Name
        {
            set => CourseName.Text = value;
        }

        public string Address
        {
            set => CourseAddress.Text = value;
        }


        public void SetReviews(string count, float? average)
        {
            var hasAverage = average.HasValue;
            // With a null average the container is hidden and the old count and rating stay as
            // they were; for example "12" with 4.5 shows the block, sets the text to 12 and the
            // rating to 4.5.
            RatingContainer.Visibility = hasAverage ? ViewStates.Visible : ViewStates.Gone;
            if (hasAverage)
            {
                ReviewCount.Text = count;
                RatingBar.Rating = average.Value;
            }
        }

        public string ImageUrl
        {
            set
            {
                // A null or empty URL clears whatever image the recycled view already showed.
                if(!string.IsNullOrEmpty(value))
                {
                    ImageService.Instance.LoadUrl(value).Transform(new CircleTransformation()).Into(networkImageView);
                }
                else
                {
                    // Cancelling pending work stops a load started for an earlier bind from
                    // landing in this recycled view after it is cleared.
                    ImageService.Instance.CancelWorkForView(networkImageView);
                    networkImageView.SetImageDrawable(null);
                }
            }
        }
    }
}
