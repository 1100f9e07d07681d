/*
 * Toggle row that turns a tap on its copy into OnAgreementTextPress and a switch change into
 * OnUserOptinChanged, both raised with a null sender.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.Widget;
using System;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class OptinToggleViewHolder : RecyclerView.ViewHolder
    {
        public TextView OptinCopy;
        public SwitchCompat OptinSwitch;
        public event EventHandler<StringEventArgs> OnAgreementTextPress;
        public event EventHandler<BoolEventArgs> OnUserOptinChanged;

        /// <summary>
        /// Built once and reused for every copy tap, always carrying the SelectGolfBrands action
        /// key.
        /// </summary>
        StringEventArgs optinEventArgString = new StringEventArgs(CheckoutActionKey.SelectGolfBrands);

        public OptinToggleViewHolder(View view) : base(view)
        {
            OptinCopy = view.FindViewById<TextView>(Resource.Id.optin_title);
            OptinSwitch = view.FindViewById<SwitchCompat>(Resource.Id.optin_switch);

            OptinCopy.Click += (b, e) =>
            {
                OnAgreementTextPress?.Invoke(null, optinEventArgString);
            };

            // CheckedChange also fires when code changes Checked, so binding a saved value raises
            // OnUserOptinChanged too.
            OptinSwitch.CheckedChange += (b, e) =>
            {
                OnUserOptinChanged?.Invoke(null, new BoolEventArgs(OptinSwitch.Checked));
            };
        }
    }
}
