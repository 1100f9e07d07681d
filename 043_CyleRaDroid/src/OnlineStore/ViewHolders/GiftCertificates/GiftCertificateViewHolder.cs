/*
 * Binds one gift certificate card in the online store list. The constructor finds the views and
 * wires the card body and its button to the same item-click callback. It then sets the fixed
 * header, button and help texts and applies styles. SetUi is called on each bind to fill the
 * course name and load the image.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.CoursePlay.Droid.Util;
using static CyleRa.Business.Resources.CourseAppsResources;

namespace CyleRa.Droid.OnlineStore.ViewHolders.GiftCertificates
{
    public class GiftCertificateViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; protected set; }
        public TextView CourseNameTextView { get; protected set; }
        public TextView HeaderTextView { get; protected set; }
        public TextView GiftCertificateHelpTextView { get; protected set; }
        public Button PrimaryButton { get; protected set; }
        public LinearLayout MainContainer { get; protected set; }
        
        /// <summary>
        /// Receives the adapter position of the tapped card; it is set only in the constructor.
        /// </summary>
        protected Action<int> OnItemClick { get; private set; }
        

        public GiftCertificateViewHolder(View itemView, Action<int> onItemClick)
            : base(itemView)
        {
            this.OnItemClick = onItemClick;
            Image = itemView.FindViewById<ImageView>(Resource.Id.itemImage);
            CourseNameTextView = itemView.FindViewById<TextView>(Resource.Id.courseNameTextView);
            HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.headerTextView);
            GiftCertificateHelpTextView = itemView.FindViewById<TextView>(Resource.Id.giftCertificateHelpTextView);
            PrimaryButton = itemView.FindViewById<Button>(Resource.Id.primaryButton);
            MainContainer = itemView.FindViewById<LinearLayout>(Resource.Id.mainContainer);
            MainContainer.Click += (sender, e) =>
            {
                // BindingAdapterPosition is read at tap time and not captured here, because the
                // holder is recycled for different items.
                OnItemClick?.Invoke(BindingAdapterPosition);
            };
            
            PrimaryButton.Click += (sender, e) =>
            {
                OnItemClick?.Invoke(BindingAdapterPosition);
            };
            
            HeaderTextView.Text = OnlineStoreGiftCertificateHeader;
            PrimaryButton.Text = OnlineStoreViewDetailsButton;
            GiftCertificateHelpTextView.Text = GiftCertificateHelpText;
            
            SetStyles();
        }

        public virtual void SetUi(GiftCertificateInfoViewModel vm)
        {
            CourseNameTextView.Text = vm?.CourseName;
            // A blank URL clears the image so a recycled holder does not keep the previous card's
            // picture; a null view model takes this branch too, and the name becomes null.
            if (string.IsNullOrWhiteSpace(vm?.ImageUrl))
            {
                Image.SetImageDrawable(null);
            }
            else
            {
                // The placeholder shows until the asynchronous load from the URL finishes.
                Image.SetImageResource(Resource.Drawable.cp_placeholder);
                ImageService.Instance
                    .LoadUrl(vm.ImageUrl)
                    .Into(Image);
            }
        }

        private void SetStyles()
        {
            TextViewStyles.SetDarkStyle(CourseNameTextView);
            TextViewStyles.SetDarkGrayStyle(HeaderTextView);
            ButtonStyles.SetInversePrimaryStyleWithRoundedBorder(this.PrimaryButton, 100);
            TextViewStyles.SetDarkStyle(GiftCertificateHelpTextView);
        }
    }
}
