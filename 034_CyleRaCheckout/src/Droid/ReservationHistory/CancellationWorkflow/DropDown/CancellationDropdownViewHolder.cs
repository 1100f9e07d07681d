/*
 * Binds one choice string to a TextView row. On click it raises Selected with the string bound
 * most recently, so a recycled row reports the choice it currently shows.
 */
using System;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using String = System.String;

namespace CyleRa.Checkout.Droid.ReservationHistory.CancellationWorkflow.DropDown
{
    public class CancellationDropdownViewHolder : SingleViewHolder<TextView>
    {
        public Action<string> Selected { get; set; }

        public string Item { get; set; }

        public CancellationDropdownViewHolder(View view) : base(view as TextView)
        {
            // The handler is attached once for each holder and reads Item at click time, not at
            // bind time.
            view.Click += (sender, e) =>
                        {
                            Selected?.Invoke(Item);
                        };
        }

        public void Bind(String item)
        {
            Item                = item;
            View.Text           = item;
        }
    }
}
