/*
 * Implements IDataAnalisysApiConverter by handing each of the four stats enums to the
 * ToStringValue extension, so every method here is a pass-through and the text format is decided
 * by that extension alone.
 */
using CyleRa.CoursePlay.DataAnalysis;
using CyleRa.CoursePlay.Service.DataAnalysis;
using CyleRa.CoursePlay.Service.Refit.Extensions;

namespace CyleRa.CoursePlay.Service.Refit.Converters
{
    public class DataAnalisysApiConverterRefit : IDataAnalisysApiConverter
    {
        public string GetCompleteRoundTypeString(CompleteRoundType type)
        {
            return type.ToStringValue();
        }

        public string GetStatsContextString(StatsContext type)
        {
            return type.ToStringValue();
        }

        public string GetStatsFilterString(StatsFilter type)
        {
            return type.ToStringValue();
        }

        public string GetStatsScopeString(StatsScope type)
        {
            return type.ToStringValue();
        }
    }
}
