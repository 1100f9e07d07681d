/*
 * Holds one round-setup card row: a course image loaded from a URL, and a container into which the
 * adapter places the card's nested rows.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class RoundSetupCardViewHolder : RecyclerView.ViewHolder
    {
        protected SetupCardItem item;
        /// <summary>
        /// Both views are looked up with FindViewById on every access, not cached.
        /// </summary>
        protected ImageView CourseImage => ItemView.FindViewById<ImageView>(Resource.Id.courseImageView);
        protected LinearLayout ItemsContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.itemsContainer);

        public RoundSetupCardViewHolder(View itemView) : base (itemView)
        {
        }

        public void SetUi(SetupCardItem setupCardItem)
        {
            item = setupCardItem;

            FFImageLoading.ImageService.Instance
                .LoadUrl(item.CourseImageUrl)
                .Into(CourseImage);
        }

        /// <summary>
        /// Clears the container before adding, so repeated binds replace the rows rather than
        /// append to them. Views are added in list order.
        /// </summary>
        public void AddSubViews(List<View> views)
        {
            ItemsContainer.RemoveAllViews();

            foreach (var view in views)
            {
                ItemsContainer.AddView(view);
            }
        }
    }
}
