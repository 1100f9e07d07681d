/*
 * Recycler adapter for the check-in list that keeps the base binding and then applies the primary
 * brand styles. Facility rows get a styled rating bar and facility name, and the thank-you row
 * gets a styled message.
 */
using System.Collections.Generic;
using Android.Content;
using Cylera.Smart.Play.Droid.CheckIn;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Cylera.Smart.Play.Droid.CheckIn.Adapter;
using Cylera.Smart.Play.Droid.PayAndCheckIn;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.SmartPlay.CheckIn
{
    public class CheckInCourseAppAdapter : CheckInAdapter
    {
        public CheckInCourseAppAdapter(Context context, IList<IPayCheckInItem> items, IConfirmationAdFragmentProvider adFragmentProvider) : base(context, items, adFragmentProvider)
        {
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // The holder's type decides which views are restyled; a holder of neither type keeps
            // only the base binding.
            if (holder is PayCheckInFacilityViewHolder)
            {
                var ratingStyle = holder.ItemView.FindViewById<RatingBar>(Resource.Id.teeTimeRating);
                RatingStyles.SetPrimaryStyle(ratingStyle);

                var facilityName = holder.ItemView.FindViewById<TextView>(Resource.Id.facilityNameTextView);
                TextViewStyles.SetPrimaryStyleWithoutBackground(facilityName);
            }
            else if (holder is CheckInThankYouViewHolder)
            {
                var styleText = holder.ItemView.FindViewById<TextView>(Resource.Id.smartPlayCheckInMessage);
                // The message uses the NoButtons text style, unlike the facility name's
                // WithoutBackground style.
                TextViewStyles.SetPrimaryStyleNoButtons(styleText);
            }
        }
    }
}
