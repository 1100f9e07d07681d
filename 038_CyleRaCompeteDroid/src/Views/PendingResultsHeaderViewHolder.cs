/*
 * Recycler view holder for a header that shows a pending-results notice. When notifications are
 * not permitted, it also shows a tappable line that offers to open the app's notification
 * settings. The constructor finds the views, applies one text color and the fixed header and
 * notification texts, and wires the tap to EnableNotifications. That shows an alert whose enable
 * action calls ShowNotificationSettings. SetUI is called on each bind to pick the body text,
 * background and visibility, and to set the minimum height from the given height plus a notice
 * height scaled by font size.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Splat;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Views
{
    public class PendingResultsHeaderViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Notice height in dp when notification permission is missing; SetUI uses 120 when it is
        /// granted.
        /// </summary>
        public const int PendingNoticeHeight = 150;

        LinearLayout Layout { get; set; }
        TextView HeaderTextView { get; set; }
        TextView BodyTextView { get; set; }
        TextView NotificationTextView { get; set; }

        public PendingResultsHeaderViewHolder(View itemView) : base(itemView)
        {
            Layout = itemView.FindViewById<LinearLayout>(Resource.Id.pending_layout);
            HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.header_text_view);
            BodyTextView = itemView.FindViewById<TextView>(Resource.Id.body_text_view);
            NotificationTextView = itemView.FindViewById<TextView>(Resource.Id.notice_text_view);

            Color pendingResultsNoticeTextColor = ColorUtil.GetColorFromHex("#854D0E").ToNative();
            HeaderTextView.SetTextColor(pendingResultsNoticeTextColor);
            BodyTextView.SetTextColor(pendingResultsNoticeTextColor);
            NotificationTextView.SetTextColor(pendingResultsNoticeTextColor);

            HeaderTextView.Text = TextResource.PendingResultsNoticeHeader;
            // HTML content for the notification line, set through the shared text view helper.
            CyleRa.Compete.Droid.Util.TextViewUtil.SetHtmlText(NotificationTextView, TextResource.PendingResultsNotificationHTML);

            // Subscribed once in the constructor, so recycling the holder does not add more
            // handlers.
            NotificationTextView.Click += EnableNotifications;
        }

        public virtual void EnableNotifications(object sender, EventArgs e)
        {
            Alert.Builder alertBuilder = new Alert.Builder();
            alertBuilder.SetTitle(TextResource.NotificationAlertTitle)
                .SetMessage(TextResource.NotificationAlertBody)
                .AddAction(TextResource.NotificationAlertClose, AlertActionStyle.Cancel, null)
                .AddAction(TextResource.NotificationAlertEnable, AlertActionStyle.Default, ShowNotificationSettings);

            AlertUtil.PresentAlert(alertBuilder.Build());
        }

        public void ShowNotificationSettings(AlertAction obj)
        {
            // Opens this app's notification settings page by action string and package extra.
            // NewTask is added because the item view's context is not guaranteed to be an
            // activity.
            var intent = new Intent("android.settings.APP_NOTIFICATION_SETTINGS")
                .AddFlags(ActivityFlags.NewTask)
                .PutExtra("android.provider.extra.APP_PACKAGE", Android.App.Application.Context.PackageName);
            ItemView.Context.StartActivity(intent);
        }

        public virtual void SetUI(int height, bool isPending, bool hasNotificationPermission)
        {
            int noticeHeight = hasNotificationPermission ? 120 : PendingNoticeHeight;
            BodyTextView.Text = hasNotificationPermission ? TextResource.PendingResultsNoticeBodyWithPermission : TextResource.PendingResultsNoticeBody;

            if (isPending)
            {
                var drawable = AndroidX.Core.Content.ContextCompat.GetDrawable(ItemView.Context, Resource.Drawable.PendingDrawable);
                // An alpha of 180 out of 255 makes the pending background partly transparent.
                drawable.Alpha = 180;
                Layout.Background = drawable;
            }
            else
            {
                Layout.SetBackgroundColor(Color.Transparent);
            }

            // The header and body show only while results are pending. The notification line also
            // requires that permission is missing.
            HeaderTextView.Visibility = isPending ? ViewStates.Visible : ViewStates.Gone;
            BodyTextView.Visibility = isPending ? ViewStates.Visible : ViewStates.Gone;
            NotificationTextView.Visibility = isPending && !hasNotificationPermission ? ViewStates.Visible : ViewStates.Gone;
            if (isPending)
            {
                // The notice grows by half of the font scale above 1. At scale 1.0 the factor is
                // 1; at 1.3 it is 1.15, so the pixel height for 150 dp is multiplied by 1.15 and
                // truncated to an int.
                float fontScaleDivider = (ItemView.Context.Resources.Configuration.FontScale + 1) / 2;
                height += (int)(CyleRa.Compete.Droid.Util.GraphicsUtil.DipToPx(noticeHeight) * fontScaleDivider);
            }

            // When nothing is pending, the minimum height is just the height passed in.
            Layout.SetMinimumHeight(height);
        }
    }
}
