/*
 * Binds one facility row. The constructor finds the row's views, styles them and wires a single
 * click handler. SetUI fills the views from a FacilitySearchInfoViewModel each time the row is
 * bound. The click handler reads the model stored by the last SetUI, so a recycled row opens the
 * facility it currently shows. Images load asynchronously through FFImageLoading over a default
 * placeholder.
 */
using System;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Business.FacilitySearch;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.FacilitySearch
{
    public class FacilitySearchFacilityViewHolder : RecyclerView.ViewHolder
    {

        private FacilitySearchInfoViewModel _model;

        public ImageView Image { get; protected set; }
        public TextView FacilityTextView { get; protected set; }
        public TextView DistanceTextView { get; protected set; }
        public TextView TimeRangeTextView { get; protected set; }
        public TextView PriceTextView { get; protected set; }

        LinearLayout MainContainer { get; set; }

        public FacilitySearchFacilityViewHolder(View itemView) : base(itemView)
        {
            Image = itemView.FindViewById<ImageView>(Resource.Id.facilityItem_imageView);
            FacilityTextView = itemView.FindViewById<TextView>(Resource.Id.facilityItem_name_text);
            DistanceTextView = itemView.FindViewById<TextView>(Resource.Id.facilityItem_distance_text);
            TimeRangeTextView = itemView.FindViewById<TextView>(Resource.Id.facilityItem_timeRange_text);
            PriceTextView = itemView.FindViewById<TextView>(Resource.Id.facilityItem_price_text);
            MainContainer = itemView.FindViewById<LinearLayout>(Resource.Id.courseTemplate_main_container);
            // Runs the bound model's OpenEvent with its ID; does nothing until a model with an
            // OpenEvent has been bound.
            MainContainer.Click += (sender, e) =>
            {
                if (_model?.OpenEvent != null)
                    _model.OpenEvent.Execute(_model.ID);
            };
            SetStyles();
        }

        public void SetUI(FacilitySearchInfoViewModel model)
        {
            _model = model;

            // Without a path the image is cleared. With one, the default course image shows until
            // the download replaces it, and a failed download is only written to the console.
            if (string.IsNullOrWhiteSpace(model?.FullSizeImagePath))
            {
                Image.SetImageDrawable(null);
            }
            else
            {
                Image.SetImageResource(Resource.Drawable.golf_course_default_image);
                ImageService.Instance
                    .LoadUrl(model.FullSizeImagePath)
                    .Error(ex => System.Console.WriteLine(ex))
                    .Into(Image);
            }

            FacilityTextView.Text = model.Name;
            SetDistance(model.Distance);
            TimeRangeTextView.Text = model.TimeRangeText;
            PriceTextView.Text = model.PriceRangeText;
        }

        /// <summary>
        /// Hides the distance at zero or below; otherwise it shows at most one decimal, so 3.14
        /// reads "3.1 mi" and 5.0 reads "5 mi".
        /// </summary>
        private void SetDistance(double distance)
        {
            if (distance > 0)
            {
                DistanceTextView.Visibility = ViewStates.Visible;
                DistanceTextView.Text = $"{distance.ToString("0.#")} mi";
            }
            else
            {
                DistanceTextView.Visibility = ViewStates.Gone;
            }
        }

        private void SetStyles()
        {
            DistanceTextView.SetGrayStyle();
            // GetCompoundDrawables lists left, top, right and bottom, so this tints the left
            // drawable silver; if none is set, nothing is tinted.
            var drawable = DistanceTextView.GetCompoundDrawables()?.FirstOrDefault();
            drawable?.SetTint((int)Color.Silver);
            TimeRangeTextView.SetGrayStyle();
            FacilityTextView.SetDarkStyle();
            PriceTextView.SetPrimaryStyleNoButtons();
        }
    }
}
