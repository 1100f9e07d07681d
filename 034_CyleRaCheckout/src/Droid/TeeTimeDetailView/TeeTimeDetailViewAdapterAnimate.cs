using Android.Content;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Checkout.Droid.TeeTimeDetailView
{
    /// <summary>
    /// Detail list whose rate tags fade in the first time they appear.
    /// </summary>
    public class TeeTimeDetailViewAdapterAnimate : TeeTimeDetailViewAdapter
    {
        protected readonly ViewAnimationManager _animationManager = new ViewAnimationManager();

        public TeeTimeDetailViewAdapterAnimate(IInvoiceGolferCountProvider golferCountProvider, Context context)
            : base(golferCountProvider, context)
        {
            AnimateRateTags = view => _animationManager.AnimateAlpha(view as TeeTimeRateViewHolder, 0f, 1f);
        }

        /// <summary>
        /// Rows of the price details, as the base counts them.
        /// </summary>
        protected virtual int InvoiceLineItemCount => GetInvoicePriceDetailItemCount();
    }
}
