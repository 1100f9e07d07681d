/*
 * Shows a start and end text pair. The row becomes tappable only when given a non-empty ActionKey,
 * and a tap then raises OnPress with that key.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class WalletTwoTextViewHolder : RecyclerView.ViewHolder, ITwoTextView, ISingleActionView
    {
        public readonly TextView StartView;
        readonly TextView EndView;
        string _actionKey;

        public WalletTwoTextViewHolder(View view) : base(view)
        {
            StartView = view.FindViewById<TextView>(Resource.Id.start_text);
            EndView = view.FindViewById<TextView>(Resource.Id.end_text);
        }


        /// <summary>
        /// Virtual, so subclasses can change tap behavior. It is attached to ItemView only while
        /// ActionKey is non-empty.
        /// </summary>
        protected virtual void OnViewPress(object sender, EventArgs args)
        {
            OnPress?.Invoke(null, new StringEventArgs(ActionKey));
        }

        public void SetStartText(string text, TexStyle style = null)
        {
            StartView.Text = text;
        }

        public void SetEndText(string text, TexStyle style = null)
        {
            // Blank end text collapses its view, leaving the row to the start text.
            EndView.Visibility = string.IsNullOrWhiteSpace(text) ? ViewStates.Gone : ViewStates.Visible;
            EndView.Text = text;
        }

        public event EventHandler<StringEventArgs> OnPress;

        public string ActionKey
        {
            get => _actionKey;
            set
            {
                // Unsubscribing first keeps at most one OnViewPress handler, so repeated
                // assignments on a recycled row never stack duplicates. A null or empty key leaves
                // the row with no tap handler.
                ItemView.Click -= OnViewPress;
                _actionKey = value;
                if (!string.IsNullOrEmpty(value))
                    ItemView.Click += OnViewPress;
            }
        }

        public string ActionText { get; set; }
    }
}
