/*
 * Shows one side game choice, either a template or a template variant, as a circular icon with a
 * title, a description and a selected marker. Each SetUi overload stores its item and clears the
 * other kind. A tap anywhere on the row invokes the stored item's Click callback. Dispose detaches
 * the tap handler and drops both references.
 */
using System;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class SideGameViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        protected SideGameTemplateItem item;
        protected SideGameTemplateVariantItem itemVariant;

        protected TextView TitleText => ItemView.FindViewById<TextView>(Resource.Id._title);
        protected TextView DescriptionText => ItemView.FindViewById<TextView>(Resource.Id._description);
        protected ImageView image;
        protected ImageView selectedImage;

        public SideGameViewHolder(View itemView) : base(itemView)
        {
            image = ItemView.FindViewById<ImageView>(Resource.Id._image);
            selectedImage = ItemView.FindViewById<ImageView>(Resource.Id._selectedImageView);

            // Attached once for the holder's lifetime; what it acts on changes with each bind.
            ItemView.Click += ItemViewClick;
        }

        private void ItemViewClick(object sender, EventArgs e)
        {
            // Each SetUi clears the other kind, so only the most recently bound callback fires.
            item?.Click?.Invoke();
            itemVariant?.Click?.Invoke();
        }

        /// <summary>
        /// item must not be null: Selected, IconUrl and the text fields are read without null
        /// checks, unlike in the selected holder's SetUi.
        /// </summary>
        public void SetUi(SideGameTemplateItem item)
        {
            this.item = item;
            this.itemVariant = null;

            //Visibility
            selectedImage.Visibility = item.Selected ? ViewStates.Visible : ViewStates.Gone;

            //Image
            ImageService.Instance.LoadUrl(item.IconUrl)
                .Transform(new FFImageLoading.Transformations.CircleTransformation())
                .Into(image);

            TitleText.Text = item.Name;
            DescriptionText.Text = item.ShortDescription;
        }

        /// <summary>
        /// item must not be null here either. For a variant, the title shows DisplayName and the
        /// description shows Name.
        /// </summary>
        public void SetUi(SideGameTemplateVariantItem item)
        {
            this.itemVariant = item;
            this.item = null;

            //Visibility
            selectedImage.Visibility = item.Selected ? ViewStates.Visible : ViewStates.Gone;

            //Image
            ImageService.Instance.LoadUrl(item.IconUrl)
                .Transform(new FFImageLoading.Transformations.CircleTransformation())
                .Into(image);

            TitleText.Text = item.DisplayName;
            DescriptionText.Text = item.Name;
            // The variant's description is drawn in the light text colour and limited to one line.
            DescriptionText.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.lightTextColor));
            DescriptionText.SetLines(1);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Failures while detaching are swallowed so that the references are still cleared
                // and base.Dispose runs.
                ItemView.Click -= ItemViewClick;
            }
            catch { }

            item = null;
            itemVariant = null;

            base.Dispose(disposing);
        }
    }
}
