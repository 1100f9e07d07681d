/*
 * A RecyclerView holder for one view that raises OnPress with its ActionKey when the view is
 * clicked, and stays silent if the key is blank. The base holder's click handler runs on the same
 * click too.
 */
using System;
using Android.Views;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Droid.Views.Common
{
    public class SingleActionViewHolder<V>
        : SingleViewHolder<V>, ISingleActionView
        where V : View
    {
        public event EventHandler<StringEventArgs> OnPress;
     
        public string ActionKey { get; set; }

        public string ActionText
        {
            set
            {
                // Text set on a view that is not a TextView is dropped.
                if (View is Android.Widget.TextView)
                {
                    (View as Android.Widget.TextView).Text = value;
                }
            }
        }

        public SingleActionViewHolder(V v) : base(v)
        {
          v.Click += (c, e) =>
          {
              if(!string.IsNullOrWhiteSpace(ActionKey))
              {
                  OnPress?.Invoke(null, new StringEventArgs(ActionKey));
              }
          };
        }
    }
}
