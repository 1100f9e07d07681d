/*
 * The heading row of an order confirmation list. The constructor finds the thank-you, header and
 * order-number text views. SetUi fills them from resource templates, putting the course name and
 * order number into their placeholders, and shows the number in the brand color.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.Business.Resources;
using CyleRa.Mobile.AppTheme.Droid;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.OnlineStore.ViewHolders
{
    public class OrderConfirmationViewHolder : RecyclerView.ViewHolder
    {
        public TextView ThankYouView { get; protected set; }
        public TextView ConfirmationHeaderView { get; protected set; }
        public TextView ConfirmationNumberView { get; protected set; }

        public OrderConfirmationViewHolder(View view) : base(view)
        {
            ThankYouView = view.FindViewById<TextView>(Resource.Id.thankYouTextView);
            ConfirmationHeaderView = view.FindViewById<TextView>(Resource.Id.confirmationHeaderTextView);
            ConfirmationNumberView = view.FindViewById<TextView>(Resource.Id.confirmationNumberTextView);
        }

        /// <summary>
        /// data is dereferenced directly, so it must not be null.
        /// </summary>
        public void SetUi(MembershipOrderConfirmation data)
        {
            ThankYouView.Text = string.Format(CourseAppsResources.OnlineStoreThankYouMessage, data.CourseName);
            ConfirmationHeaderView.Text = CourseAppsResources.OnlineStoreOrderConfirmationTitle;
            ConfirmationNumberView.Text = string.Format(CourseAppsResources.OnlineStoreOrderNumber, data.OrderNumber);
            ConfirmationNumberView.SetTextColor(DroidColors.BrandPrimary);
        }
    }
}
