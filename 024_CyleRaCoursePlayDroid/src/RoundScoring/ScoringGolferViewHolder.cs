/*
 * Golfer summary row for the scoring list. It carries its player, raises OnClickEvent with itself
 * as sender when the whole row is tapped, and makes the next_image view visible.
 */
using Android.Views;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.Mobile.ImageService;
using System;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class ScoringGolferViewHolder : GolferSummaryViewHolder
    {
        public EventHandler OnClickEvent;
        public IPlayer Player;

        public ScoringGolferViewHolder(View view, IBitmapImageService imageService, int overflowMenuResId = 0) :
            base(view, imageService, overflowMenuResId)
        {
            // Passing this as sender lets the handler read Player from the holder; the event args
            // are null.
            view.Click += (sender, e) => { OnClickEvent?.Invoke(this, null); };
            view.FindViewById(Resource.Id.next_image).Visibility = ViewStates.Visible;

        }
    }
}
