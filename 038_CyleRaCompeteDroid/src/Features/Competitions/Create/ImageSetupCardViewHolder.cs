/*
 * Card view holder that adds a course image to the shared row container, loading it by URL with
 * FFImageLoading and falling back to a default course image.
 */
using CyleRa.Compete.Competitions.Util;

using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using FFImageLoading;
using FFImageLoading.Views;
using Android.Graphics;
using System;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class ImageSetupCardViewHolder : SetupCardViewHolder
    {
        protected ImageView CourseImage => ItemView.FindViewById<ImageView>(Resource.Id.courseImageView);

        public ImageSetupCardViewHolder(View itemView) 
            : base(itemView)
        {
        }

        public void LoadImage(string courseImageUrl)
        {
            // Null, empty and whitespace-only URLs all switch to the default image, so a load is
            // always requested.
            if (String.IsNullOrWhiteSpace(courseImageUrl))
            {
                courseImageUrl = CompetitionUtil.DefaulCourseImage;
            }

            ImageService.Instance.LoadUrl(courseImageUrl)
                .Into(CourseImage);
        }
    }
}
