/*
 * Adapter of checkable stat-tracking options taken from RoundSetupResource.TrackingOptions. A tap
 * toggles the option at that index in ScoringSettings, and the row's check is then redrawn from
 * the settings.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SelectStatTrackingAdapter : RecyclerView.Adapter
    {
        private readonly RoundSetupManager RoundSetupManager;

        public SelectStatTrackingAdapter(RoundSetupManager roundSetupManager)
        {
            RoundSetupManager = roundSetupManager;
        }

        protected ScoringSettings ScoringSettings => RoundSetupManager.ScoringSettings;

        /// <summary>
        /// Read once when the adapter is created; list indexes are the same indexes passed to
        /// ToggleTrackingSelect and IsTrackingSelected.
        /// </summary>
        protected IList<string> TrackingOptions = RoundSetupResource.TrackingOptions;

        public override int ItemCount => TrackingOptions.Count;

        protected virtual void OnPositionSelect(object sender, IntEventArgs args)
        {
            int position = args.Value;
            // After the toggle, the check state is read back from the settings, so the row shows
            // what ScoringSettings holds rather than a flip done in the view.
            ScoringSettings.ToggleTrackingSelect(position);
            var viewHolder = sender as TextCheckViewHolder;
            UpdateViewSelection(viewHolder, position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater
                .From(parent.Context)
                .Inflate(Resource.Layout.item_text_check_course_play, parent, false);
            var viewHolder = new TextCheckViewHolder(itemView);
            viewHolder.AdapterPositionSelectEvent += OnPositionSelect;
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as TextCheckViewHolder;
            viewHolder.Text = TrackingOptions[position];
            UpdateViewSelection(viewHolder, position);
            ImageView imageView = viewHolder.ItemView.FindViewById<ImageView>(Resource.Id.check_image);
            // The accent style is applied on every bind, so recycled rows keep it too.
            imageView.SetAccentStyle();
        }

        protected virtual void UpdateViewSelection(TextCheckViewHolder viewHolder, int index)
        {
            viewHolder.Checked = ScoringSettings.IsTrackingSelected(index);
        }
    }
}
