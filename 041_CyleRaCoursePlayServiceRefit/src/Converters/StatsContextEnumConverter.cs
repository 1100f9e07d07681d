/*
 * Maps StatsContext to short camel-case names and back, with a fallback in each direction for
 * values it does not recognise.
 */
using CyleRa.CoursePlay.DataAnalysis;

namespace CyleRa.CoursePlay.Service.Refit.Converters
{
    public class StatsContextEnumConverter : StringStatsEnumConverter<StatsContext>
    {
        /// <summary>
        /// Both switches use these constants, so changing one changes what Convert writes and what
        /// Parse accepts together.
        /// </summary>
        const string allHoles = "allHoles";
        const string front9 = "front9";
        const string back9 = "back9";
        const string par3s = "par3s";
        const string par4s = "par4s";
        const string par5s = "par5s";

        public override string Convert(StatsContext value)
        {
            switch (value)
            {
                case StatsContext.AllHoles:
                    return allHoles;
                case StatsContext.Front9:
                    return front9;
                case StatsContext.Back9:
                    return back9;
                case StatsContext.Par3s:
                    return par3s;
                case StatsContext.Par4s:
                    return par4s;
                case StatsContext.Par5s:
                    return par5s;
            }
            // A value outside the six cases, such as one made by casting an int, yields null
            // rather than throwing.
            return null;
        }

        public override StatsContext Parse(string value)
        {
            switch (value)

            {
                case allHoles:
                    return StatsContext.AllHoles;
                case front9:
                    return StatsContext.Front9;
                case back9:
                    return StatsContext.Back9;
                case par3s:
                    return StatsContext.Par3s;
                case par4s:
                    return StatsContext.Par4s;
                case par5s:
                    return StatsContext.Par5s;
            }
            // The string switch above is exact and case-sensitive, so "Front9", null or any
            // unknown text all fall back to AllHoles instead of failing.
            return StatsContext.AllHoles;
        }
    }
}
