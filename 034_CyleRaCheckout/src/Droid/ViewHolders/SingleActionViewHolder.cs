/*
 * Wraps a single view of type V as a tappable action row that raises OnPress with ActionKey.
 * ActionText is written into the view when the view is a TextView.
 */
using System;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class SingleActionViewHolder<V> : SingleViewHolder<V>, ISingleActionView where V : Android.Views.View
    {
        public SingleActionViewHolder(V v) : base(v)
        {
            v.Click += (b, e) =>
            {
                // A row with a null or blank key is inert: taps raise no event.
                if (!string.IsNullOrWhiteSpace(ActionKey))
                {
                    OnPress?.Invoke(null, new StringEventArgs(ActionKey));
                }
            };
        }

        public event EventHandler<StringEventArgs> OnPress;

        public string ActionKey { get; set; }

        public string ActionText
        {
            set
            {
                // When the wrapped view is not a TextView, the text is ignored.
                if (View is TextView textView)
                {
                    textView.Text = value;
                }
            }
        }
    }
}
