/*
 * Defines stat rows of double-valued items, each with a two-colour gradient. The base parses each
 * subclass's hex strings into System.Drawing colours on first read and caches them. The three
 * concrete rows differ only in title and hex pair.
 */
using System.Drawing;
using Xamarin.Essentials;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
    public abstract class StatsItemBreakdownRow : StatsRowItems<StatsItemValue<double>>
    {
        /// <summary>
        /// Null until the matching getter first runs; once it holds a value, later changes to the
        /// hex string are not picked up.
        /// </summary>
        protected Color? gradientColor1;
        protected Color? gradientColor2;

        public const int Alpha = 50;

        /// <summary>
        /// Hex strings supplied by each subclass; they must be in a form ColorConverters.FromHex
        /// accepts.
        /// </summary>
        protected abstract string RgbColor1 { get; }
        protected abstract string RgbColor2 { get; }

        public Color GradientColor1 => GetColor1();

        public Color GradientColor2 => GetColor2();

        public StatsItemBreakdownRow(string title)
            : base(title)
        { }

        /// <summary>
        /// Parses RgbColor1 only while the cache is empty, so repeated reads cost one parse;
        /// subclasses may override to supply the colour another way.
        /// </summary>
        protected virtual Color GetColor1()
        {
            if (!gradientColor1.HasValue)
            {
                gradientColor1 = ColorConverters.FromHex(RgbColor1);
            }

            return gradientColor1.Value;
        }

        protected virtual Color GetColor2()
        {
            if (!gradientColor2.HasValue)
            {
                gradientColor2 = ColorConverters.FromHex(RgbColor2);
            }

            return gradientColor2.Value;
        }

    }

    public class StatsItemBreakdownAvgRow : StatsItemBreakdownRow 
    {
        protected override string RgbColor1 => "#D9B77E"; // orange
        protected override string RgbColor2 => "#C7820F"; // orange

        public StatsItemBreakdownAvgRow()
            : base("Average Strokes")
        { }
    }

    public class StatsItemBreakdownAccuracyRow : StatsItemBreakdownRow
    {
        protected override string RgbColor1 => "#2E97D5"; // blue
        protected override string RgbColor2 => "#042328";

        public StatsItemBreakdownAccuracyRow()
            : base("Accuracy")
        { }
    }

    public class StatsItemBreakdownShortRow : StatsItemBreakdownRow
    {
        protected override string RgbColor1 => "#89B269"; // green
        protected override string RgbColor2 => "#265712"; // green

        public StatsItemBreakdownShortRow()
            : base("Short Game Round Averages")
        { }
    }
}
