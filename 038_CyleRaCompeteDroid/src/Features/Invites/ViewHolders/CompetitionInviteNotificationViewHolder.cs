/*
 * Binds one row layout to two kinds of invitation: competition invites and group-scoring invites.
 * The adapter gives both the same view type, so a recycled holder may switch between them. Each
 * SetUi overload therefore stores the item and resets every visibility and caption the other
 * overload changes. Both buttons call the stored item's primary and secondary actions.
 * SetupInitialsView shows the sender's photo through FFImageLoading, or the initials when there is
 * no photo or it fails to load.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.Invites.ViewHolders
{
    public class CompetitionInviteNotificationViewHolder : RecyclerView.ViewHolder
    {
        protected TextCircleView initialsView;
        protected ImageView imageView;
        protected ImageView profileImageView;
        protected TextView username;
        protected TextView photoTitle;
        protected TextView photoSubtitle;
        protected TextView photoDescription;
        protected TextView title;
        protected TextView detail;
        protected TextView dateText;
        protected TextView primaryBtn;
        protected TextView secondaryBtn;

        /// <summary>
        /// The click handlers read this property at click time, so they act on whichever item was
        /// bound last; before the first bind it is null and clicks do nothing.
        /// </summary>
        protected InviteViewItem Item { get; set; }

        public CompetitionInviteNotificationViewHolder(View itemView) : base(itemView)
        {
            this.imageView = ItemView.FindViewById<ImageView>(Resource.Id.image);
            this.profileImageView = ItemView.FindViewById<ImageView>(Resource.Id.profile_image);
            this.initialsView = ItemView.FindViewById<TextCircleView>(Resource.Id.initials_view);
            this.username = ItemView.FindViewById<TextView>(Resource.Id.username);
            this.photoTitle = ItemView.FindViewById<TextView>(Resource.Id.photo_title);
            this.photoSubtitle = ItemView.FindViewById<TextView>(Resource.Id.photo_subtitle);
            this.photoDescription = ItemView.FindViewById<TextView>(Resource.Id.photo_description);
            this.title = ItemView.FindViewById<TextView>(Resource.Id.title);
            this.detail = ItemView.FindViewById<TextView>(Resource.Id.detail);
            this.dateText = ItemView.FindViewById<TextView>(Resource.Id.date);
            this.primaryBtn = ItemView.FindViewById<TextView>(Resource.Id.primary_btn);
            this.primaryBtn.ApplyStyle(ControlStyle.TealTextGhost);
            // These captions are defaults; both SetUi overloads rewrite the primary caption on
            // every bind.
            this.primaryBtn.Text = "View Details";
            this.secondaryBtn = ItemView.FindViewById<TextView>(Resource.Id.secondary_btn);
            this.secondaryBtn.ApplyStyle(ControlStyle.RedText);
            this.secondaryBtn.Text = "Decline";

            // The handlers are attached once here rather than in SetUi, so rebinding a recycled
            // holder does not add handlers.
            primaryBtn.Click += (sender, e) =>
            {
                this.Item?.PrimaryAction();
            };

            secondaryBtn.Click += (sender, e) =>
            {
                Item?.SecundaryAction();
            };
        }

        public virtual void SetUi(CompetitionInviteViewItem item)
        {
            this.Item = item;

            this.username.Text = item.SenderFullName;
            // The competition binding hides the date line that the group-scoring binding shows.
            this.dateText.Visibility = ViewStates.Gone;
            this.photoTitle.Text = item.CompetitionName;
            this.photoSubtitle.Text = item.CourseName;
            // A blank course name or address is hidden (Gone) rather than shown as an empty line
            // that still takes space.
            this.photoSubtitle.Visibility = string.IsNullOrWhiteSpace(item.CourseName) ? ViewStates.Gone : ViewStates.Visible;
            this.photoDescription.Text = item.CourseAddress;
            this.photoDescription.Visibility = string.IsNullOrWhiteSpace(item.CourseAddress) ? ViewStates.Gone : ViewStates.Visible;
            this.title.Text = item.Dates;

            // Clearing the image first keeps a recycled row from showing the previous course
            // picture while the new URL loads.
            this.imageView.SetImageDrawable(null);
            ImageService.Instance.LoadUrl(item.CourseImage)
                .Into(imageView);
            this.imageView.SetScaleType(ImageView.ScaleType.CenterCrop);
            SetupInitialsView();
            // entryFee must be non-null, because formatting calls IndexOf on it.
            SetEntryFeePriceFormatted(item.EntryFee);
            // These views are made visible again because the group-scoring binding hides them.
            this.title.Visibility = ViewStates.Visible;
            this.detail.Visibility = ViewStates.Visible;
            // Reset because the group-scoring binding may have changed the caption and hidden the
            // secondary button.
            this.primaryBtn.Text = "View Details";
            this.secondaryBtn.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Maps the fields differently from the competition overload: the course name goes into the
        /// photo title and the address into the subtitle. It hides the description, title and
        /// detail lines.
        /// </summary>
        public virtual void SetUi(GroupScoringInviteViewItem item)
        {
            this.Item = item;
            
            this.username.Text = item.SenderFullName;
            this.dateText.Visibility = ViewStates.Visible;
            this.dateText.Text = item.Date;
            this.photoTitle.Text = item.CourseName;
            this.photoSubtitle.Text = item.CourseAddress;
            this.photoSubtitle.Visibility = string.IsNullOrWhiteSpace(item.CourseAddress) ? ViewStates.Gone : ViewStates.Visible;

            this.imageView.SetImageDrawable(null);
            ImageService.Instance.LoadUrl(item.CourseImage)
                .Into(imageView);
            this.imageView.SetScaleType(ImageView.ScaleType.CenterCrop);
            SetupInitialsView();
            this.photoDescription.Visibility = ViewStates.Gone;
            this.title.Visibility = ViewStates.Gone;
            this.detail.Visibility = ViewStates.Gone;
            // A completed scoring shows only a "View Scorecard" button; an open one shows "Accept"
            // beside the visible secondary button.
            this.secondaryBtn.Visibility = item.IsScoringCompleted  ? ViewStates.Gone : ViewStates.Visible;

            if(item.IsScoringCompleted)
                this.primaryBtn.Text = "View Scorecard";
            else
                this.primaryBtn.Text = "Accept";
        }

        // HACK: This is done to prevent the rendering of the initials circle below the
        //         image due to the transparency in the png image file.
        protected virtual void SetupInitialsView()
        {
            // Reads Item, so each SetUi stores the item before calling this. The initials are
            // always set, so they are ready whenever the photo is hidden.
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
                            this.profileImageView.Visibility = ViewStates.Visible;
                            this.initialsView.Visibility = ViewStates.Invisible;
                        });
                    })
                    .Error((e) =>
                    {
                        ThreadingUtil.RunOnUiThread(() =>
                        {
                            this.profileImageView.Visibility = ViewStates.Invisible;
                            this.initialsView.Visibility = ViewStates.Visible;
                        });
                    })
                    .Transform(new CircleTransformation())
                    .Into(profileImageView);
            }
            else
            {
                // Cancelling pending work on the view keeps a slow photo load for the previous
                // sender from landing in this rebound row.
                ImageService.Instance.CancelWorkForView(profileImageView);
                this.profileImageView.Visibility = ViewStates.Invisible;
                this.initialsView.Visibility = ViewStates.Visible;
            }
        }

        protected virtual void SetEntryFeePriceFormatted(string entryFee)
        {
            // For example, "Entry fee: $10" has its colon at 9, so index is 10: "Entry fee:" stays
            // plain and " $10" is bold. With no colon IndexOf returns -1, index becomes 0, and the
            // whole string is bold.
            var index = entryFee.IndexOf(":") + 1;
            var detailText = entryFee.Substring(0, index);
            var builder = new SpannableStringBuilder(detailText);
            // ExclusiveExclusive means text inserted at either edge of the bold part does not take
            // the bold style.
            builder.Append(entryFee.Substring(index), new StyleSpan(TypefaceStyle.Bold), SpanTypes.ExclusiveExclusive);

            this.detail.SetText(builder, TextView.BufferType.Spannable);
        }
    }
}
