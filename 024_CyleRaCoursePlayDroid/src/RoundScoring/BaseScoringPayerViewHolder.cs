/*
 * Row holder that finds one clickable child view by id and forwards its clicks to the Click
 * callback that the owner sets later.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class BaseScoringPayerViewHolder : RecyclerView.ViewHolder
    {
        public View Selectable { get; set; }

        public Action Click { private get; set; }

        public BaseScoringPayerViewHolder(View itemView, int selectableId) : base(itemView)
        {
            Selectable = itemView.FindViewById(selectableId);
            // If the id is not in the layout, no handler is attached and Click is never called.
            if (Selectable != null)
            {
                Selectable.Click += (d, e) => { Click?.Invoke(); };
            }
        }
    }
}
