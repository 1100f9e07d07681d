/*
 * Row holder showing estimated savings: a value line, a product line and an info icon, with a tap
 * that reports the bound savings. SetUi stores the data and callback each time it is called and
 * attaches the tap handler only once. The handler reads those fields at tap time.
 */
using System;
using Android.Widget;
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.ViewHolders
{

    public class EstimatedSavingsViewHolder : RecyclerView.ViewHolder
    {
        protected Action<EstimatedSavings> OnEstimatedSavingsClickedAction;

        /// <summary>
        /// Each of these properties calls FindViewById on every access; each yields null if
        /// ItemView is null.
        /// </summary>
        protected LinearLayout EstimatedSavingsLayout => ItemView?.FindViewById<LinearLayout>(Resource.Id.estimated_savings_linearlayout);

        protected TextView EstimatedSavingsValuePerTimePeriod => ItemView?.FindViewById<TextView>(Resource.Id.estimated_savings_value_textview);

        protected TextView EstimatedSavingsWithProduct => ItemView?.FindViewById<TextView>(Resource.Id.estimated_savings_product_textview);

        protected ImageView EstimatedSavingsInfoIcon => ItemView?.FindViewById<ImageView>(Resource.Id.estimated_savings_info_imageview);

        protected EstimatedSavings estimatedSavings;

        /// <summary>
        /// Holders are reused across binds, so this flag keeps the click handler from being added
        /// again on each SetUi; without it a single tap would fire the callback once per bind.
        /// </summary>
        protected bool initilized = false;

        public EstimatedSavingsViewHolder(View view) : base(view)
        {
        }

        public virtual void SetUi(EstimatedSavings estimatedSavings, Action<EstimatedSavings> onEstimatedSavingsClickedAction)
        {
            this.estimatedSavings = estimatedSavings;

            if (!initilized)
            {
                initilized = true;
                EstimatedSavingsLayout.Click += EstimatedSavingsLayoutClicked;
            }

            OnEstimatedSavingsClickedAction = onEstimatedSavingsClickedAction;

            // When savings are not visible the value line shows the default renewing message, and
            // both the info icon and the product line are removed from the layout.
            EstimatedSavingsValuePerTimePeriod.Text = estimatedSavings.IsEstimatedSavingsVisible ? estimatedSavings.EstimatedSavingValuePerTimePeriod : TeeTimeCheckoutFlowResource.EstimatedSavingsRenewingDefaultMessage;
            EstimatedSavingsInfoIcon.Visibility = estimatedSavings.IsEstimatedSavingsVisible ? ViewStates.Visible : ViewStates.Gone;

            EstimatedSavingsWithProduct.Text = estimatedSavings.EstimatedSavingWithProduct;
            EstimatedSavingsWithProduct.Visibility = estimatedSavings.IsEstimatedSavingsVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        protected virtual void EstimatedSavingsLayoutClicked(object sender, EventArgs e)
        {
            // Taps are ignored when no savings are bound or their visibility flag is false.
            if (estimatedSavings?.IsEstimatedSavingsVisible ?? false)
            {
                OnEstimatedSavingsClickedAction?.Invoke(estimatedSavings);
            }
        }
    }
}
