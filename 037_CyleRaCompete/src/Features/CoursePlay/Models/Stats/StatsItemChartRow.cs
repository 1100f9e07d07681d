/*
 * A percentage-score row with one default colour, parsed lazily from hex and cached, that also
 * reports whether its items hold data.
 */
using System.Drawing;
using System.Linq;
using Xamarin.Essentials;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
    public class StatsItemChartRow : StatsItemScoresPercRow
    {
        protected Color? defaultColor;
        public virtual Color DefaultColor => GetColor();

        /// <summary>
        /// False when Items is null or empty, or when the values sum to zero or less.
        /// </summary>
        public virtual bool HasData => Items?.Sum(x => x.Value) > 0;

        protected virtual string RgbDefaultColor => "#C70039"; // default color hex

        protected virtual Color GetColor()
        {
            if (!defaultColor.HasValue)
            {
                defaultColor = ColorConverters.FromHex(RgbDefaultColor);
            }

            return defaultColor.Value;
        }
    }

}
