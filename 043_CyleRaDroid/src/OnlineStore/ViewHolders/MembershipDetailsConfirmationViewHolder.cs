/*
 * Shows the chosen membership and payment plan on the confirmation screen from a
 * MembershipSummary. The constructor only looks up views. On every bind, SetUi sets the header
 * texts, passes the plan to an OnlineStorePaymentPlanCardView, styles the name and loads the
 * image.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.OnlineStore.Views;
using static CyleRa.Business.Resources.CourseAppsResources;
using Android.Graphics.Drawables;

namespace CyleRa.Droid.OnlineStore.ViewHolders
{
    public class MembershipDetailsConfirmationViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; protected set; }
        public TextView MembershipNameTextView { get; protected set; }
        public TextView MembershipHeaderTextView { get; protected set; }
        public TextView PaymentPlanHeaderTextView { get; protected set; }
        public OnlineStorePaymentPlanCardView PaymentPlanCardView { get; protected set; }
        public MembershipDetailsConfirmationViewHolder(View view) : base(view)
        {
            Image = view.FindViewById<ImageView>(Resource.Id.itemImage);
            MembershipHeaderTextView = view.FindViewById<TextView>(Resource.Id.membershipHeaderTextView);
            MembershipNameTextView = view.FindViewById<TextView>(Resource.Id.membershipNameTextView);
            PaymentPlanHeaderTextView = view.FindViewById<TextView>(Resource.Id.paymentPlanHeaderTextView);
            PaymentPlanCardView = view.FindViewById<OnlineStorePaymentPlanCardView>(Resource.Id.paymentPlanCardView);
        }

        public void SetUi(MembershipSummary data)
        {
            // Headers are fixed resource strings, written again on each bind.
            MembershipHeaderTextView.Text = OnlineStoreMembershipSelectedHeader;
            MembershipNameTextView.Text = data?.MembershipName;
            PaymentPlanHeaderTextView.Text = OnlineStorePaymentPlanSelectedHeader;
            // The plan view model is assigned before Initialize gets the row's context, and
            // SetWhiteStyle follows Initialize; this sequence repeats on each bind.
            PaymentPlanCardView.PaymentPlanViewModel = data.PaymentPlan;
            PaymentPlanCardView.Initialize(ItemView.Context);
            PaymentPlanCardView.SetWhiteStyle();

            TextViewStyles.SetDarkStyle(MembershipNameTextView);

            // A missing or whitespace URL clears the image; otherwise the placeholder shows until
            // the asynchronous load finishes, and load errors are only written to the console.
            if (string.IsNullOrWhiteSpace(data?.ImageUrl))
            {
                Image.SetImageDrawable(null);
            }
            else
            {
                Image.SetImageResource(Resource.Drawable.cp_placeholder);
                ImageService.Instance
                    .LoadUrl(data.ImageUrl)
                    .Error(ex => { Console.WriteLine(ex); })
                    .Into(Image);
            }
        }
    }
}
