/*
 * Converts CompleteRoundType to text and back, writing the numeric value rather than the name.
 */
using System;
using CyleRa.CoursePlay.DataAnalysis;

namespace CyleRa.CoursePlay.Service.Refit.Converters
{
    public class CompleteRoundTypeEnumConverter : StringStatsEnumConverter<CompleteRoundType>
    {
        public override string Convert(CompleteRoundType value)
        {
            return ((int)value).ToString();
        }

        public override CompleteRoundType Parse(string value)
        {
            // Enum.Parse accepts numbers or names in any case, so "2" round-trips, while unknown
            // names throw.
            return (CompleteRoundType) Enum.Parse(typeof (CompleteRoundType), value, true);
        }
    }
}
