/*
 * Binds a pie chart row in the stats list. SetUi clears the chart and turns off the legend,
 * labels, description, markers and center text. It then builds one slice per item, colored by that
 * item, and with no data draws a single full circle in the row's default color. GetColorRGB turns
 * a System.Drawing color into the packed int the chart library takes.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.Stats
{
    public class StatsScoreChartViewHolder : RecyclerView.ViewHolder
    {

        protected StatsItemChartRow item;
        protected PieChart chart;

        public StatsScoreChartViewHolder(View itemView)  : base(itemView)
        {
            chart = itemView.FindViewById<PieChart>(Resource.Id.scoreChart);
            itemView.Clickable = false;
        }

        public virtual void SetUi(StatsItemChartRow item)
        {
            this.item = item;

            chart.Clear();
            chart.Clickable = false;
            chart.Legend.Enabled = false;
            chart.SetDrawEntryLabels(false);      
            chart.Description = null;
            chart.SetDrawCenterText(false);
            chart.SetDrawMarkers(false);
            chart.SetNoDataText(string.Empty);
            chart.SetNoDataTextColor(GetColorRGB(Android.Graphics.Color.Transparent.ToSystemColor()));
            chart.SetCenterTextColor(GetColorRGB(Android.Graphics.Color.Transparent.ToSystemColor()));

            int[] colors;
            IList<PieEntry> ents;

            if (item != null && item.HasData)
            {
                // colors and ents come from the same Items in the same order, so slice i is drawn
                // in item i's color. For example, values 3, 5 and 2 give slices of 30%, 50% and
                // 20%.
                colors = item.Items.Select(ToColor).ToArray();
                ents = item.Items.Select(x => new PieEntry((float)x.Value, string.Empty)).ToList();
            }
            else
            {
                colors = new[] { GetColorRGB(item.DefaultColor) };
                // A single entry of 100 makes one slice that spans the whole circle.
                ents = new List<PieEntry>()
                {
                    new PieEntry(100)
                };
            }

            var dataSet = new PieDataSet(ents, string.Empty);
            dataSet.SetColors(colors, 255);

            var textColors = colors.Select(x => new Java.Lang.Integer(x)).ToList();
            dataSet.SetValueTextColors(textColors);
            
            var data = new PieData(dataSet);
            // The value text colors match the slices, but the values themselves are not drawn.
            data.SetDrawValues(false);

            chart.Data = data;
        }

        /// <summary>
        /// Builds an opaque color from the red, green and blue channels only; the alpha of arg is
        /// not carried over.
        /// </summary>
        protected virtual int GetColorRGB(Color arg)
        {
            var col = arg.ToPlatformColor();
            return (int)Android.Graphics.Color.Rgb(col.R, col.G, col.B);
        }

        protected virtual int ToColor(StatsItemColorValue<double> arg)
        {
            return GetColorRGB(arg.Color);
        }
    }
}
