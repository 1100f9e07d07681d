/*
 * Fills the product summary row of the membership checkout screen from a
 * MembershipCheckoutViewModel. The constructor looks up the course name, the image, and the
 * membership name, plan and description. It also looks up title/value pairs for the initiation
 * fee, payment frequency, subtotal, taxes and total, then styles the text views once. SetUi copies
 * every title and value text from the view model, so labels as well as amounts come from the
 * business layer, and then loads the membership image.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Checkout;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.OnlineStore.ViewHolders
{
    public class MembershipCheckoutProductInfoViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Protected settable views that a subclass can reach; each Title property pairs with the
        /// Value property of the same row.
        /// </summary>
        protected TextView CourseNameTextView { get; set; }
        protected TextView MembershipDescriptionTextView { get; set; }
        protected ImageView MembershipImageView { get; set; }
        protected TextView MembershipNameTextView { get; set; }
        protected TextView MembershipPlanNameTextView { get; set; }
        protected TextView OneTimeInitiationTitleTextView { get; set; }
        protected TextView OneTimeInitiationValueTextView { get; set; }
        protected TextView PaymentFrequencyTitleTextView { get; set; }
        protected TextView PaymentFrequencyValueTextView { get; set; }
        protected TextView SubtotalTitleTextView { get; set; }
        protected TextView SubtotalValueTextView { get; set; }
        protected TextView TaxesTitleTextView { get; set; }
        protected TextView TaxesValueTextView { get; set; }
        protected TextView TotalTitleTextView { get; set; }
        protected TextView TotalValueTextView { get; set; }

        public MembershipCheckoutProductInfoViewHolder(View view) : base(view)
        {
            // Every id must exist in the inflated layout; a missing one leaves its property null,
            // and SetStyles or SetUi then fails on it.
            CourseNameTextView = view.FindViewById<TextView>(Resource.Id.courseNameTextView);
            MembershipDescriptionTextView = view.FindViewById<TextView>(Resource.Id.membershipDescriptionTextView);
            MembershipImageView = view.FindViewById<ImageView>(Resource.Id.membershipImageView);
            MembershipNameTextView = view.FindViewById<TextView>(Resource.Id.membershipNameTextView);
            MembershipPlanNameTextView = view.FindViewById<TextView>(Resource.Id.membershipPlanNameTextView);
            OneTimeInitiationTitleTextView = view.FindViewById<TextView>(Resource.Id.oneTimeInitiationTitleTextView);
            OneTimeInitiationValueTextView = view.FindViewById<TextView>(Resource.Id.oneTimeInitiationValueTextView);
            PaymentFrequencyTitleTextView = view.FindViewById<TextView>(Resource.Id.paymentFrequencyTitleTextView);
            PaymentFrequencyValueTextView = view.FindViewById<TextView>(Resource.Id.paymentFrequencyValueTextView);
            SubtotalTitleTextView = view.FindViewById<TextView>(Resource.Id.subtotalTitleTextView);
            SubtotalValueTextView = view.FindViewById<TextView>(Resource.Id.subtotalValueTextView);
            TaxesTitleTextView = view.FindViewById<TextView>(Resource.Id.taxesTitleTextView);
            TaxesValueTextView = view.FindViewById<TextView>(Resource.Id.taxesValueTextView);
            TotalTitleTextView = view.FindViewById<TextView>(Resource.Id.totalTitleTextView);
            TotalValueTextView = view.FindViewById<TextView>(Resource.Id.totalValueTextView);
            SetStyles();
        }

        /// <summary>
        /// The total pair gets the primary style while subtotal and taxes get the darkish one,
        /// which sets the total apart; styles are applied once and survive rebinds.
        /// </summary>
        private void SetStyles()
        {
            TextViewStyles.SetDarkStyle(CourseNameTextView);
            TextViewStyles.SetPrimaryStyle(MembershipPlanNameTextView);
            TextViewStyles.SetDarkishStyle(MembershipNameTextView);
            TextViewStyles.SetGrayStyle(MembershipDescriptionTextView);
            TextViewStyles.SetDarkGrayStyle(PaymentFrequencyTitleTextView);
            TextViewStyles.SetDarkGrayStyle(PaymentFrequencyValueTextView);
            TextViewStyles.SetDarkGrayStyle(OneTimeInitiationTitleTextView);
            TextViewStyles.SetDarkGrayStyle(OneTimeInitiationValueTextView);
            TextViewStyles.SetDarkishStyle(TaxesTitleTextView);
            TextViewStyles.SetDarkishStyle(TaxesValueTextView);
            TextViewStyles.SetDarkishStyle(SubtotalTitleTextView);
            TextViewStyles.SetDarkishStyle(SubtotalValueTextView);
            TextViewStyles.SetPrimaryStyle(TotalTitleTextView);
            TextViewStyles.SetPrimaryStyle(TotalValueTextView);
        }

        /// <summary>
        /// Titles as well as values come from the view model, so this method holds no fixed text;
        /// vm must be non-null because the first lines read it directly.
        /// </summary>
        public void SetUi(MembershipCheckoutViewModel vm)
        {
            CourseNameTextView.Text =  vm.CourseName;
            MembershipNameTextView.Text = vm.MembershipName;
            MembershipPlanNameTextView.Text = vm.SelectedPlanName;
            MembershipDescriptionTextView.Text = vm.MembershipDescription;
            OneTimeInitiationTitleTextView.Text = vm.OneTimeInitiationFeeTitle;
            OneTimeInitiationValueTextView.Text = vm.OneTimeInitiationFeeText;
            PaymentFrequencyTitleTextView.Text = vm.PaymentFrequencyTitle;
            PaymentFrequencyValueTextView.Text = vm.PaymentFrequencyText;
            SubtotalTitleTextView.Text = vm.SubtotalTitle;
            SubtotalValueTextView.Text = vm.SubtotalText;
            TaxesTitleTextView.Text = vm.TaxesTitle;
            TaxesValueTextView.Text = vm.TaxesText;
            TotalTitleTextView.Text = vm.TotalTitle;
            TotalValueTextView.Text = vm.TotalText;
            
            // A missing or whitespace URL clears the image, so a reused holder shows no stale
            // picture.
            if (string.IsNullOrWhiteSpace(vm?.ImageUrl))
            {
                MembershipImageView.SetImageDrawable(null);
            }
            else
            {
                // The placeholder shows first and the image then loads asynchronously from the
                // URL; load failures go to the Error callback, which only writes the exception to
                // the console.
                MembershipImageView.SetImageResource(Resource.Drawable.cp_placeholder);
                ImageService.Instance
                    .LoadUrl(vm.ImageUrl)
                    .Error(ex => { Console.WriteLine(ex); })
                    .Into(MembershipImageView);
            }
        }
    }
}
