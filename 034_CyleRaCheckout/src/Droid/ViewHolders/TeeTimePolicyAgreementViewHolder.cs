/*
 * Shows the tee time policy text with an agreement switch. Tapping the text raises
 * OnAgreementTextPress with the tee time policy action key, and toggling the switch raises
 * OnAgreeToPolicyChange with the new checked state.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class TeeTimePolicyAgreementViewHolder : RecyclerView.ViewHolder, ITeeTimePolicyAgreementView
    {
        readonly TextView AgreementTextView;
        public readonly SwitchCompat AgreeSwitch;
        /// <summary>
        /// Built once and reused for every tap, because the key never changes for this row.
        /// </summary>
        readonly StringEventArgs teeTimePolicyStringEventArgs = new StringEventArgs(CheckoutActionKey.TeeTimePolicyAgreement);

        public TeeTimePolicyAgreementViewHolder(View view) : base(view)
        {
            AgreementTextView = view.FindViewById<TextView>(Resource.Id.terms);
            AgreeSwitch = view.FindViewById<SwitchCompat>(Resource.Id.agree_switch);

            AgreementTextView.Click += (b, e) =>
            {
                OnAgreementTextPress?.Invoke(null, teeTimePolicyStringEventArgs);
            };

            AgreeSwitch.CheckedChange += (b, e) =>
            {
                // CheckedChange also fires when code sets Checked, so restoring the switch state
                // during binding notifies listeners too.
                OnAgreeToPolicyChange?.Invoke(null, new BoolEventArgs(AgreeSwitch.Checked));
            };
        }

        public event EventHandler<StringEventArgs> OnAgreementTextPress;

        public event EventHandler<BoolEventArgs> OnAgreeToPolicyChange;

        public string AgreementText
        {
            set => AgreementTextView.Text = value;
        }
    }
}
