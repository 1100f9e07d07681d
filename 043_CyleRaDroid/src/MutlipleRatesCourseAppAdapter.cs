/*
 * Lets the base rates adapter bind each row, then reapplies the course-app price style so it
 * overrides whatever styling the base bind set.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.CoursePlay.Droid.Util;
using static Android.Widget.CompoundButton;

namespace CyleRa.Droid
{
    public class MutlipleRatesCourseAppAdapter : MutlipleRatesAdapter
    {
        public MutlipleRatesCourseAppAdapter(List<ItemTeetimeResult> items, MultirateBottomSheetDialogFragment fragment, bool useExpandedTeetimeView) : base(items, fragment, useExpandedTeetimeView)
        {
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // Assumes every holder is a TeetimeDetailsViewHolder; any other holder type makes this
            // cast throw.
            var viewHolder = (TeetimeDetailsViewHolder)holder;
            TextViewStyles.SetPrimaryStyleNoButtons(viewHolder.Price);
        }
    }
}
