/*
 * Shows one chosen side game or challenge as a circular icon with a title and a close button.
 * SetUi has one overload for each kind and keeps only the reference to the kind bound last.
 * Tapping close calls TriggerOnClick(false) on that item. Dispose detaches the click handler and
 * drops both references.
 */
using System;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class SideGameSelectedViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        protected SideGameTemplateVariantItem sideGame;
        protected SideGameChallengeItem challenge;

        public ImageView Image { get; set; }
        public ImageView CloseImage { get; set; }

        public TextView TitleText { get; set; }


        public SideGameSelectedViewHolder(View itemView) : base(itemView)
        {
            TitleText = ItemView.FindViewById<TextView>(Resource.Id._title);
            Image = ItemView.FindViewById<ImageView>(Resource.Id._image);
            CloseImage = ItemView.FindViewById<ImageView>(Resource.Id._closeImage);

            // Subscribed once per holder; the item it acts on changes with each SetUi.
            CloseImage.Click += CloseImageClick;
        }

        /// <summary>
        /// Both references are tried because the holder may have been bound with either kind;
        /// binding one kind clears the reference to the other.
        /// </summary>
        private void CloseImageClick(object sender, EventArgs e)
        {
            sideGame?.TriggerOnClick(false);
            challenge?.TriggerOnClick(false);
        }

        public void SetUi(SideGameTemplateVariantItem item)
        {
            sideGame = item;
            challenge = null;

            // A null item is accepted: the title becomes empty and the image loader is given a
            // null URL.
            TitleText.Text = item?.DisplayName ?? string.Empty;
            SetSideGameImage(item?.IconUrl);
        }

        public void SetUi(SideGameChallengeItem item)
        {
            challenge = item;
            sideGame = null;

            TitleText.Text = item?.Name ?? string.Empty;
            SetSideGameImage(item?.IconUrl);
        }

        public void SetSideGameImage(string imageUrl)
        {
            // The icon is cropped to a circle before it is placed into Image.
            ImageService.Instance.LoadUrl(imageUrl)
                .Transform(new FFImageLoading.Transformations.CircleTransformation())
                .Into(Image);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                CloseImage.Click -= CloseImageClick;
            }
            catch { }

            // Clearing both references means a later close tap cannot reach an item after
            // disposal.
            sideGame = null;
            challenge = null;

            base.Dispose(disposing);
        }
    }
}
