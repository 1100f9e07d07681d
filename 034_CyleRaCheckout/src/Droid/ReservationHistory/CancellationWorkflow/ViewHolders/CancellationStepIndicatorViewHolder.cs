/*
 * Shows the step icon that matches the item's CancellationStep. Four step values map to four
 * active or complete drawables.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.CancellationWorkflow;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.ViewHolders
{
    public class CancellationStepIndicatorViewHolder : BaseCancellationViewHolder<CancellationStepIndicatorViewItem>
    {
        public static readonly int ResourceId = Resource.Layout.item_cancellation_workflow_step_indicator;

        public CancellationStepIndicatorViewHolder(View itemView) : base(itemView)
        {

        }

        public override void SetUi(BaseCancellationWorkflowViewItem item)
        {
            base.SetUi(item);
            var imageView = ItemView.FindViewById<ImageView>(Resource.Id.stepIndicator);
            // The icon is resolved before the image view null check, so an unmapped step throws
            // even when the layout lacks the image view.
            var iconResourceId = GetCancellationStepResourceId(ViewItem.CancellationStepIndicator);
            if (imageView == null) return;

            imageView.SetImageResource(iconResourceId);
        }

        /// <summary>
        /// Any CancellationStep value without a case here throws NotImplementedException during
        /// binding.
        /// </summary>
        protected virtual int GetCancellationStepResourceId(CancellationStep icon)
        {
            switch (icon)
            {
                case CancellationStep.StepOne:
                    return Resource.Drawable.ic_cancel_reservation_flow_step_1_active;
                case CancellationStep.StepTwo:
                    return Resource.Drawable.ic_cancel_reservation_flow_step_2_active;
                case CancellationStep.StepThree:
                    return Resource.Drawable.ic_cancel_reservation_flow_step_3_active;
                // StepThreeComplete shows the completed form of step three rather than its active
                // form.
                case CancellationStep.StepThreeComplete:
                    return Resource.Drawable.ic_cancel_reservation_flow_step_3_complete;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
