/*
 * Shows a run of consecutive hole numbers as clickable text cells and reports which one was
 * tapped. Each cell's number is the starting hole plus the row position and is written into the
 * cell's text. On click, the number is parsed back out of that text and raised through
 * OnSelectEvent. The currently selected hole is drawn with the selected style and disabled so it
 * cannot be picked again.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class HoleSelectAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// _startHoleNumber is the hole shown at position 0, and _count cells follow it, so 10 and
        /// 9 give cells 10 to 18.
        /// </summary>
        private readonly int _startHoleNumber;
        private readonly int _count;
        private readonly int _selected;

        public event EventHandler<IntEventArgs> OnSelectEvent;

        public HoleSelectAdapter(int startHoleNumber, int count, int selected)
        {
            _startHoleNumber = startHoleNumber;
            _count = count;
            _selected = selected;
        }

        #region Click Events
        /// <summary>
        /// Recovers the hole number from the tapped cell's text rather than its position, relying
        /// on OnBindViewHolder having written the bare number; the event is raised with a null
        /// sender.
        /// </summary>
        void OnHoleSelect(object sender, EventArgs args)
        {
            var textView = sender as TextView;
            var holeNumber = int.Parse(textView.Text);
            OnSelectEvent?.Invoke(null, new IntEventArgs(holeNumber));
        }
        #endregion

        #region RecyclerView.Adapter
        public override int ItemCount => _count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            View itemView = inflater.Inflate(Resource.Layout.item_hole_select_course_play, parent, false);
            // Subscribing once per created view, not in OnBindViewHolder, keeps recycled views
            // from collecting duplicate click handlers.
            itemView.Click += OnHoleSelect;

            var viewHolder = new SingleViewHolder<TextView>(itemView as TextView);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var singleHolder = holder as SingleViewHolder<TextView>;
            var view = singleHolder.View;

            // For example, starting at hole 10, position 3 shows hole 13.
            var holeNumber = _startHoleNumber + position;

            // enable display. Note view colors must be stateful for this to work.
            if (holeNumber == _selected)
            {
                // Disabling the selected hole stops it being clicked again; recycled views are
                // re-enabled below.
                view.Enabled = false;
                TextViewStyles.SetSelectedHoleStyle(singleHolder.ItemView as TextView);
            }
            else
            {
                view.Enabled = true;
                TextViewStyles.SetUnSelectedHoleStyle(singleHolder.ItemView as TextView);
            }

            view.Text = $"{holeNumber}";
        }
        #endregion
    }
}
