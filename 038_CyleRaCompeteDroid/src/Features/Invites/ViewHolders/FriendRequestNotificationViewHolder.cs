/*
 * Binds a friend-request row: the sender's name and address, an Accept button and a Decline
 * button. The click handlers are attached once in the constructor and call AcceptInvite or
 * DeclineInvite on whichever item is bound at click time. SetupInitialsView shows the sender's
 * circular photo when a URL is present and the load succeeds, and shows the initials otherwise.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.Invites.ViewHolders
{
    public class FriendRequestNotificationViewHolder : RecyclerView.ViewHolder
    {
        protected TextView primaryBtn;
        protected TextView secondaryBtn;
        protected TextView titleText;
        protected TextView subText;
        protected TextCircleView initialsView;
        protected ImageView imageView;

        protected FriendRequestViewItem Item { get; set; }

        public FriendRequestNotificationViewHolder(View itemView) : base(itemView)
        {
            this.primaryBtn = ItemView.FindViewById<TextView>(Resource.Id.primary_btn);
            this.primaryBtn.ApplyStyle(ControlStyle.TealText);
            // On top of the TealText style, the Accept button gets a key_blue background tint.
            this.primaryBtn.BackgroundTintList = ColorStateList.ValueOf(new Color(ItemView.Context.GetColor(Resource.Color.key_blue)));
            this.primaryBtn.Text = "Accept";

            this.secondaryBtn = ItemView.FindViewById<TextView>(Resource.Id.secondary_btn);
            this.secondaryBtn.ApplyStyle(ControlStyle.RedText);
            this.secondaryBtn.Text = "Decline";

            primaryBtn.Click += (sender, e) =>
            {
                // Before the first SetUi, Item is null and the click does nothing.
                Item?.AcceptInvite();
            };

            secondaryBtn.Click += (sender, e) =>
            {
                Item?.DeclineInvite();
            };

            titleText = ItemView.FindViewById<TextView>(Resource.Id.title);
            subText = ItemView.FindViewById<TextView>(Resource.Id.description_text);
            imageView = ItemView.FindViewById<ImageView>(Resource.Id.image);
            // The photo view starts Invisible, so the initials show until a photo loads
            // successfully.
            imageView.Visibility = ViewStates.Invisible;
            initialsView = ItemView.FindViewById<TextCircleView>(Resource.Id.initials_view);
        }

        public virtual void SetUi(FriendRequestViewItem item)
        {
            Item = item;

            titleText.Text = item.SenderFullName;
            subText.Text = item.SenderAddress;

            // Must come after Item is assigned, because SetupInitialsView reads the stored item.
            SetupInitialsView();
        }

        // HACK: This is done to prevent the rendering of the initials circle below the
        //         image due to the transparency in the png image file.
        protected virtual void SetupInitialsView()
        {
            // On success the initials are set to Gone, not Invisible as in the competition holder,
            // so they take no layout space while the photo is shown.
            this.initialsView.SetValue(Item.SenderInitials);
            if (!string.IsNullOrWhiteSpace(Item.SenderPhotoUrl))
            {
                ImageService.Instance
                    .LoadUrl(Item.SenderPhotoUrl)
                    .Success(() =>
                    {
                        // The load callbacks post their visibility changes to the UI thread before
                        // touching the views.
                        ThreadingUtil.RunOnUiThread(() =>
                        {
                            this.imageView.Visibility = ViewStates.Visible;
                            this.initialsView.Visibility = ViewStates.Gone;
                        });
                    })
                    .Error((e) =>
                    {
                        ThreadingUtil.RunOnUiThread(() =>
                        {
                            this.imageView.Visibility = ViewStates.Invisible;
                            this.initialsView.Visibility = ViewStates.Visible;
                        });
                    })
                    .Transform(new CircleTransformation())
                    .Into(imageView);
            } else
            {
                // With no URL, any pending load is cancelled and the drawable cleared, so a
                // recycled row does not keep the previous sender's photo.
                ImageService.Instance.CancelWorkForView(imageView);
                imageView.SetImageDrawable(null);
                this.imageView.Visibility = ViewStates.Invisible;
                this.initialsView.Visibility = ViewStates.Visible;
            }
        }
    }
}
