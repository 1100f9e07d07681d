/*
 * Row holder that offers a choice between a non-refundable booking and added tee time protection,
 * shown as two rows with radio buttons. SetUi attaches the row click handlers on its first call
 * only, then on every call sets the fixed texts and reflects the item's selection. It does this
 * through checked state, tint and which row still accepts taps. A tap reports true for protection
 * and false for non-refundable through the callback.
 */
using Android.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.Content;
using CyleRa.Checkout.Service.Model;
using System;
using System.Diagnostics;
using Android.Text;
using Java.Lang;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class TeeTimeProtectionViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Set after the first SetUi so that the row click handlers are added only once on a reused
        /// holder.
        /// </summary>
        protected bool isInitalized;
        protected TextView TTPTitle => ItemView.FindViewById<TextView>(Resource.Id.ttp_title_textview);
        protected LinearLayout NonRefundableLinearLayout => ItemView.FindViewById<LinearLayout>(Resource.Id.ttp_non_refundable_linearlayout);
        protected TextView NonRefundableTitle => ItemView.FindViewById<TextView>(Resource.Id.ttp_non_refundable_title_textview);
        protected TextView NonRefundableValue => ItemView.FindViewById<TextView>(Resource.Id.ttp_non_refundable_value_textview);
        protected RadioButton NonRefundableRadioButton => ItemView.FindViewById<RadioButton>(Resource.Id.ttp_non_refundable_radiobutton);
        protected LinearLayout AddProtectionLinearLayout => ItemView.FindViewById<LinearLayout>(Resource.Id.ttp_add_protection_linearlayout);
        protected TextView AddProtectionTitle => ItemView.FindViewById<TextView>(Resource.Id.ttp_add_protection_title_textview);
        protected TextView AddProtectionValue => ItemView.FindViewById<TextView>(Resource.Id.ttp_add_protection_value_textview);
        protected RadioButton AddProtectionRadioButton => ItemView.FindViewById<RadioButton>(Resource.Id.ttp_add_protection_radiobutton);
        protected TextView TTPDescription => ItemView.FindViewById<TextView>(Resource.Id.ttp_description_textview);
        protected TextView TTPolicy => ItemView.FindViewById<TextView>(Resource.Id.ttp_policy_textview);

        public TeeTimeProtectionViewHolder(View view) : base(view)
        {
            
        }

        public virtual void SetUi(TeeTimeProtectionItems protectionItems, Action<bool> toggleAddTeeTimeProtection)
        {
            if(!isInitalized)
            {
                // These lambdas capture the callback passed on the first call; callbacks passed to
                // later SetUi calls are not attached.
                NonRefundableLinearLayout.Click += (sender, e) =>
                {
                    toggleAddTeeTimeProtection?.Invoke(false);
                };
                AddProtectionLinearLayout.Click += (sender, e) =>
                {
                    toggleAddTeeTimeProtection?.Invoke(true);
                };
                isInitalized = true;
            }
            // The fixed texts are set on every bind, and the description set here is overwritten
            // below when items are supplied.
            TTPTitle.Text = TeeTimeCheckoutFlowResource.TeeTimeProtectionTitleText;
            NonRefundableTitle.Text = TeeTimeCheckoutFlowResource.TeeTimeProtectionNonFefundableText;
            AddProtectionTitle.Text = TeeTimeCheckoutFlowResource.TeeTimeProtectionAddText;
            TTPDescription.Text = TeeTimeCheckoutFlowResource.TeeTimeProtectionDescriptionText;
            TTPolicy.Text = TeeTimeCheckoutFlowResource.TeeTimeProtectionPolicyText;
            // With null items only the fixed texts change; values, checks and clickability keep
            // whatever the previous bind left.
            if (!(protectionItems is null))
            {
                Debug.WriteLine($"TTCP - Cell Set TeeTime Protection Price: {protectionItems?.AddProtectionValueHtml} | {protectionItems?.IsTeeTimeProtectionSelected}");
                // A null string becomes empty before the HTML is parsed, in compact mode.
                NonRefundableValue.TextFormatted = Html.FromHtml(protectionItems.NonRefundableString ?? string.Empty, FromHtmlOptions.ModeCompact);
                NonRefundableRadioButton.Checked = !protectionItems.IsTeeTimeProtectionSelected;
                // Only the option that is not selected stays tappable: with protection selected,
                // the add radio is checked, its row ignores taps and the non-refundable row
                // accepts them.
                NonRefundableLinearLayout.Clickable = protectionItems.IsTeeTimeProtectionSelected;
                // The radio buttons themselves ignore taps, so the row is the only place to change
                // the choice.
                NonRefundableRadioButton.Clickable = false;
                // A checked radio gets the control_normal tint and an unchecked one grey_700.
                NonRefundableRadioButton.ButtonTintList = NonRefundableRadioButton.Checked ? ContextCompat.GetColorStateList(ItemView.Context, Resource.Color.control_normal) : ContextCompat.GetColorStateList(ItemView.Context, Resource.Color.grey_700);
                AddProtectionValue.TextFormatted = Html.FromHtml(protectionItems.AddProtectionValueHtml ?? string.Empty, FromHtmlOptions.ModeCompact);
                AddProtectionRadioButton.Checked = protectionItems.IsTeeTimeProtectionSelected;
                AddProtectionLinearLayout.Clickable = !protectionItems.IsTeeTimeProtectionSelected;
                AddProtectionRadioButton.Clickable = false;
                AddProtectionRadioButton.ButtonTintList = AddProtectionRadioButton.Checked ? ContextCompat.GetColorStateList(ItemView.Context, Resource.Color.control_normal) : ContextCompat.GetColorStateList(ItemView.Context, Resource.Color.grey_700);
                TTPDescription.Text = protectionItems.DescriptionString;
                // When the protection cost is waived, both rows stop accepting taps, which locks
                // the current selection.
                if (protectionItems.IsTeeTimeProtectionCostWaived)
                {
                    AddProtectionLinearLayout.Clickable = !protectionItems.IsTeeTimeProtectionCostWaived;
                    NonRefundableLinearLayout.Clickable = !protectionItems.IsTeeTimeProtectionCostWaived;
                }
            }

        }
    }
}
