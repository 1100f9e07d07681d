/*
 * Row holder for a tee box, showing its name and its formatted total length. Taps arrive through
 * the inherited position event.
 */
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Service;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class TeeBoxSelectViewHolder : AdapterPositionSelectViewHolder
    {
        public readonly TextView NameView;
        private readonly TextView _distanceView;

        public TeeBoxSelectViewHolder(View view) : base(view)
        {
            NameView = view.FindViewById<TextView>(Resource.Id.start_view);
            _distanceView = view.FindViewById<TextView>(Resource.Id.end_view);
        }

        /// <summary>
        /// Writes the name as given, and the total yardage formatted by
        /// RoundSetupResource.RoundDetailTeeLength. The tee detail must not be null.
        /// </summary>
        public void Bind(TeeDetail teeDetail)
        {
            NameView.Text = teeDetail.Name;
            _distanceView.Text = RoundSetupResource.RoundDetailTeeLength(teeDetail.YardageTotal);
        }
    }
}
