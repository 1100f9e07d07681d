/*
 * Finds the views of the pay-and-check-in header row once, and binds its title, hiding the title
 * when it is empty. Subclasses such as ConfirmationHeaderViewHolder reuse the protected view
 * references to restyle the row.
 */
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.Extensions;

using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class PayCheckInHeaderViewHolder : RecyclerView.ViewHolder
    {
        protected TextView _titleTextView;
        protected View _borderView;
        protected ConstraintLayout _constraintLayout;
        public PayCheckInHeaderViewHolder(View itemView) : base(itemView)
        {
            _titleTextView = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            _borderView = itemView.FindViewById<View>(Resource.Id.BorderView);
            _constraintLayout = itemView.FindViewById<ConstraintLayout>(Resource.Id.payCheckinHeaderLayout);
        }
        public virtual void SetUi(PayCheckInHeaderItem item)
        {
            _titleTextView.Text = item?.Title;
            // A null item, or a null, empty or whitespace-only title, sets the text view to Gone,
            // so it takes no space in the row.
            _titleTextView.Visibility = string.IsNullOrWhiteSpace(item?.Title) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
