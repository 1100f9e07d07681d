/*
 * View items for the settings list. They give a unit-of-measure choice, an auto-scoring toggle
 * with a title and subtitle, and a fixed GPS console entry.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.Models
{
    public class UnitOfMeasureItem : ViewItem<UnitOfMeasure>
    {
        public UnitOfMeasureItem(UnitOfMeasure unit) : base(unit)
        {
        }

        public string TitleText
        {
            get
            {
                // Only Metric gets the meters title. Any other unit is shown as yards.
                switch (Value)
                {
                    case UnitOfMeasure.Metric:
                        return TextResource.Meters;

                    default:
                        return TextResource.Yards;
                }
            }
        }
    }

    /// <summary>
    /// Wraps the on/off state as a bool. Its texts are fixed resources that do not depend on that
    /// state.
    /// </summary>
    public class AutoScoringItem : ViewItem<bool>
    {
        public string TitleText => TextResource.AutoScoring;

        public string SubtitleText => TextResource.AutoScoringCopy;
    }

    public class GpsConsoleItem : ViewItem
    {
        public string TitleText => "GPS Console";
    }
}
