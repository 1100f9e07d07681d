/*
 * Holds one player score row, exposing its initials, photo, name, score text, score image and
 * action button. Every property calls FindViewById on each access, and no view is cached.
 */
using System;
using Android.Views;
using Android.Widget;
using Cylera.AmazingViews.Droid;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class PlayerScoreViewHolder : BasicXViewHolder
    {
        public TextCircleView UserInitialsView => ItemView.FindViewById<TextCircleView>(Resource.Id._initialsView);
        public ImageView UserImageView => ItemView.FindViewById<ImageView>(Resource.Id._photoImageView);
        public TextView UserNameLabel => ItemView.FindViewById<TextView>(Resource.Id._userNameLabel);
        public TextView ScoreLabel => ItemView.FindViewById<TextView>(Resource.Id._scoreLabel);
        public ImageView ScoreImageView => ItemView.FindViewById<ImageView>(Resource.Id._scoreImageView);
        public Button ActionButton => ItemView.FindViewById<Button>(Resource.Id._actionButton);

        public Action ActionButtonClicked { get; set; }

        public PlayerScoreViewHolder(View itemView) : base(itemView)
        {
            // The handler reads ActionButtonClicked only when the button is clicked, so an adapter
            // can replace the callback on each bind without subscribing again; when the callback
            // is null, a click does nothing.
            ActionButton.Click += (sender, e) => ActionButtonClicked?.Invoke();
        }
    }
}
