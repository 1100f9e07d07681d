/*
 * Binds one labelled statistic to each recycler row for several data analysis lists. Each holder
 * looks up its views once in the constructor, so recycled rows are only re-filled. Each SetUi
 * writes a LabelValue's value into the upper view and its label into the lower one. The fairways
 * holder shows the value as an animated chart bar instead of text. The no-data holder only exposes
 * its label for the caller to fill.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Service.DataAnalysis;
using Cylera.AmazingViews.Droid;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.CoursePlay.Droid.DataAnalysis
{
    public class StrokesViewHolder : RecyclerView.ViewHolder
    {
        private TextView labelUp;
        private TextView labelDown;

        public StrokesViewHolder(View itemView) : base(itemView)
        {
            labelUp = itemView.FindViewById<TextView>(Resource.Id.labelUp);
            labelDown = itemView.FindViewById<TextView>(Resource.Id.labelDown);
        }

        /// <summary>
        /// Value is a double, so the default ToString formatting of the current culture is shown as
        /// it is; 3.0 shows as "3".
        /// </summary>
        public void SetUi(LabelValue<StrokeValueType, double> item)
        {
            labelUp.Text = item.Value.ToString();
            labelDown.Text = item.Label;
        }
    }

    public class ShortGameViewHolder : RecyclerView.ViewHolder
    {
        private TextView labelUp;
        private TextView labelDown;

        public ShortGameViewHolder(View itemView) : base(itemView)
        {
            labelUp = itemView.FindViewById<TextView>(Resource.Id.labelUp);
            labelDown = itemView.FindViewById<TextView>(Resource.Id.labelDown);
        }

        public void SetUi(LabelValue<ShortGameType, double> item)
        {
            // Only sand save percentage and up-and-downs get a percent sign; a value of 45 for
            // UpAndDowns shows "45%", and any other type shows "45".
            var hasPercentage = item.Type == ShortGameType.SandSavePercentage ||
                item.Type == ShortGameType.UpAndDowns;
            var suffix = hasPercentage ? "%" : string.Empty;
            labelUp.Text = $"{item.Value}{suffix}";
            labelDown.Text = item.Label;
        }
    }

    public class HazardsViewHolder : RecyclerView.ViewHolder
    {
        private TextView labelUp;
        private TextView labelDown;

        public HazardsViewHolder(View itemView) : base(itemView)
        {
            labelUp = itemView.FindViewById<TextView>(Resource.Id.labelUp);
            labelDown = itemView.FindViewById<TextView>(Resource.Id.labelDown);
        }

        public void SetUi(LabelValue<HazardsType, double> item)
        {
            labelUp.Text = item.Value.ToString();
            labelDown.Text = item.Label;
        }
    }

    public class FairwaysViewHolder : RecyclerView.ViewHolder
    {
        private AmazingIndividualChart labelUp;
        private TextView labelDown;

        public FairwaysViewHolder(View itemView) : base(itemView)
        {
            labelUp = itemView.FindViewById<AmazingIndividualChart>(Resource.Id.aChart);
            labelDown = itemView.FindViewById<TextView>(Resource.Id.labelDown);
        }

        public void SetUi(LabelValue<FairwaysType, double> item)
        {
            // The colour is resolved from the row's context on every bind. The value is narrowed
            // to float for the chart before the animation is started with 700.
            var barColor = ContextCompat.GetColor(ItemView.Context, Resource.Color.accent);
            labelUp.BarColor = barColor;
            labelUp.SetValue((float)item.Value);
            labelUp.StartAnimation(700);
            labelDown.Text = item.Label;
        }
    }

    public class NoDataViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// The setter is protected, so outside code can set the label's text but cannot swap the
        /// view it points to.
        /// </summary>
        public TextView Label { get; protected set; }

        public NoDataViewHolder(View itemView) : base(itemView)
        {
            Label = itemView.FindViewById<TextView>(Resource.Id.label);
        }
    }
}
