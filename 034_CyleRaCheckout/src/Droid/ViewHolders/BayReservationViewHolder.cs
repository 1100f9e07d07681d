/*
 * Holds the views of one row: a main label set to the default text size from a dimension resource,
 * and a container whose clicks run whatever OnLearnMore action is assigned.
 */
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Views;
using System;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class BayReservationViewHolder : RecyclerView.ViewHolder
    {
        public readonly TextView MainLabel;
        public Action OnLearnMore { get; set; }

        public BayReservationViewHolder(View view) : base(view)
        {
            MainLabel = view.FindViewById<TextView>(Resource.Id.mainLabel);
            TextViewModifier.UpdateSize(MainLabel, Resource.Dimension.default_text_size);

            var learnMoreContainer = view.FindViewById<ViewGroup>(Resource.Id.learnMoreContainer);
            // The lambda reads OnLearnMore on each click, so the action can be set or replaced
            // after construction; while it is null a click does nothing.
            learnMoreContainer.Click += (sender, e) => { OnLearnMore?.Invoke(); };
        }
    }
}
