/*
 * A RecyclerView row showing one membership offer with its image, course, name, description, price
 * and payment frequency. The constructor finds the views and wires the row and its button to
 * callbacks that receive the adapter position. It also sets the fixed header and button texts,
 * applies the styles and can limit the description to three lines. SetUi fills the texts from a
 * MembershipInfoViewModel and loads the image from its URL. The holder is built once and can be
 * filled many times by SetUi as rows are recycled.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Business.Resources;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Views.Common;
using Java.Text;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.OnlineStore.ViewHolders
{
    public class MembershipViewHolder : RecyclerView.ViewHolder
    {
        public ImageView Image { get; protected set; }
        public TextView CourseNameTextView { get; protected set; }
        public TextView MembershipNameTextView { get; protected set; }
        public TextView MembershipHeaderTextView { get; protected set; }
        public TextView MembershipDescriptionTextView { get; protected set; }
        public TextView PaymentAmountTextView { get; protected set; }
        public TextView PaymentFrequencyTextView { get; protected set; }
        public Button PrimaryButton { get; protected set; }
        public LinearLayout MainContainer { get; protected set; }

        /// <summary>
        /// The callbacks receive a position, not an item, so the caller must map it back to its own
        /// data.
        /// </summary>
        public Action<int> OnClick { get; private set; }

        public Action<int> OnPrimaryButtonClick { get; private set; }

        public MembershipViewHolder(View itemView, Action<int> onItemClick, Action<int> onPrimaryButtonClick, bool isTruncateDescription = false) : base(itemView)
        {
            OnClick = onItemClick;
            OnPrimaryButtonClick = onPrimaryButtonClick;

            Image = itemView.FindViewById<ImageView>(Resource.Id.membershipImage);
            CourseNameTextView = itemView.FindViewById<TextView>(Resource.Id.courseNameTextView);
            MembershipNameTextView = itemView.FindViewById<TextView>(Resource.Id.membershipNameTextView);
            MembershipDescriptionTextView = itemView.FindViewById<TextView>(Resource.Id.membershipDescriptionTextView);
            MembershipHeaderTextView = itemView.FindViewById<TextView>(Resource.Id.membershipHeaderTextView);
            PaymentAmountTextView = itemView.FindViewById<TextView>(Resource.Id.paymentAmountTextView);
            PaymentFrequencyTextView = itemView.FindViewById<TextView>(Resource.Id.paymentFrequencyTextView);
            PrimaryButton = itemView.FindViewById<Button>(Resource.Id.primaryButton);
            MainContainer = itemView.FindViewById<LinearLayout>(Resource.Id.mainContainer);

            // BindingAdapterPosition is read at click time, so a recycled holder reports the row
            // it shows now. It can be RecyclerView.NoPosition (-1) while an adapter update is
            // pending.
            MainContainer.Click += (sender, e) => { OnClick?.Invoke(BindingAdapterPosition); };
            PrimaryButton.Click += (sender, e) => { OnPrimaryButtonClick?.Invoke(BindingAdapterPosition); };

            // These texts are the same on every row, so they are set once here and SetUi does not
            // touch them.
            MembershipHeaderTextView.Text = CourseAppsResources.OnlineStoreMembershipHeader;
            PrimaryButton.Text = CourseAppsResources.OnlineStoreViewDetailsButton;

            SetStyles();

            // With truncation on, long descriptions stop after three lines and end with an
            // ellipsis.
            if (isTruncateDescription)
            {
                MembershipDescriptionTextView.SetMaxLines(3);
                MembershipDescriptionTextView.Ellipsize = TextUtils.TruncateAt.End;
            }
        }

        private void SetStyles()
        {
            TextViewStyles.SetDarkStyle(CourseNameTextView);
            TextViewStyles.SetPrimaryStyle(PaymentAmountTextView);
            TextViewStyles.SetGrayStyle(PaymentFrequencyTextView);
            TextViewStyles.SetDarkGrayStyle(MembershipHeaderTextView);
            TextViewStyles.SetDarkishStyle(MembershipNameTextView);
            TextViewStyles.SetGrayStyle(MembershipDescriptionTextView);
            ButtonStyles.SetInversePrimaryStyleWithRoundedBorder(PrimaryButton, 100f);
        }

        public void SetUi(MembershipInfoViewModel vm)
        {
            // A null view model gives null texts and clears the image, since its URL counts as
            // empty.
            CourseNameTextView.Text = vm?.CourseName;
            MembershipNameTextView.Text = vm?.MembershipName;
            MembershipDescriptionTextView.Text = vm?.MembershipDescription;
            PaymentAmountTextView.Text = vm?.PaymentAmountText;
            PaymentFrequencyTextView.Text = vm?.PaymentFrequencyText;

            // Clearing the image for a missing URL keeps a recycled row from showing the previous
            // membership's picture.
            if (string.IsNullOrWhiteSpace(vm?.ImageUrl))
            {
                Image.SetImageDrawable(null);
            }
            else
            {
                // The default image shows until the download finishes. Load errors are only
                // written to the console.
                Image.SetImageResource(Resource.Drawable.default_image_large);
                ImageService.Instance
                    .LoadUrl(vm.ImageUrl)
                    .Error(ex =>
                    {
                        System.Console.WriteLine(ex);
                    })
                    .Into(Image);
            }
        }
    }
}
