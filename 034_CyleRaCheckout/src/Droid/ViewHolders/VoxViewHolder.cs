/*
 * Shows an optional extra item with an opt-in switch, body text and a policy link. Toggling the
 * switch raises OnElectionChange with the checked state, and tapping the policy text raises
 * OnPolicyPress with the vox policy action key. Both text setters hide their view when given blank
 * text.
 */
using System;
using Android.Widget;
using CyleRa.Checkout.Service.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Service;
using Android.Views;
using AndroidX.AppCompat.Widget;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class VoxViewHolder : RecyclerView.ViewHolder, ICheckoutExtraItemView
    {
        public readonly SwitchCompat ElectionSwitch;
        readonly TextView BodyView;
        readonly TextView PolicyView;
        /// <summary>
        /// Shared across taps, because the key is fixed for this row.
        /// </summary>
        readonly StringEventArgs voxPolicyStringEventArgs = new StringEventArgs(CheckoutActionKey.VoxPolicy);

        public VoxViewHolder(View view) : base(view)
        {
            ElectionSwitch = view.FindViewById<SwitchCompat>(Resource.Id.vox_toggle);
            BodyView = view.FindViewById<TextView>(Resource.Id.body);
            PolicyView = view.FindViewById<TextView>(Resource.Id.policy);
            // Fires for programmatic Checked changes as well as user toggles, so binding a saved
            // state also notifies listeners.
            ElectionSwitch.CheckedChange += (b, e) =>
            {
                OnElectionChange?.Invoke(null, new BoolEventArgs(ElectionSwitch.Checked));
            };
            PolicyView.Click += (b, e) =>
            {
                OnPolicyPress?.Invoke(null, voxPolicyStringEventArgs);
            };
        }

        public event EventHandler<StringEventArgs> OnPolicyPress;

        public event EventHandler<BoolEventArgs> OnElectionChange;

        public string BodyText
        {
            set => SetTextVisible(BodyView, value);
        }

        public string PolicyText
        {
            set => SetTextVisible(PolicyView, value);
        }

        /// <summary>
        /// Null or whitespace text collapses the view with Gone, so an absent body or policy line
        /// leaves no gap.
        /// </summary>
        protected void SetTextVisible(TextView textView, string s)
        {
            textView.Text = s;
            textView.Visibility = string.IsNullOrWhiteSpace(s) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
