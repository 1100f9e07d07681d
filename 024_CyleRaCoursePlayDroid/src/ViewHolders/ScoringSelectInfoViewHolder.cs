/*
 * Row holder with a text and a separate tappable end-image frame. Row taps raise the inherited
 * position event, and frame taps raise OnEndImageClickEvent.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class ScoringSelectInfoViewHolder : AdapterPositionSelectViewHolder
    {
        public EventHandler OnEndImageClickEvent;
        public readonly TextView StartView;

        public ScoringSelectInfoViewHolder(View view) : base(view)
        {
            StartView = view.FindViewById<TextView>(Resource.Id.start_view);
            var imageFrame = view.FindViewById(Resource.Id.end_image_frame);
            // The frame has its own listener, so a tap on it raises this event with this holder as
            // sender and null arguments instead of selecting the row.
            imageFrame.Click += (d, e) => OnEndImageClickEvent?.Invoke(this, null); 
            var endImage = view.FindViewById<ImageView>(Resource.Id.end_image);
            Util.TextViewStyles.SetLinkStyleImageView(endImage);
        }

        public string Text
        {
            set => StartView.Text = value;
        }
    }
}
