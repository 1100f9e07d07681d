/*
 * Plain data-contract classes that carry golf statistics between a serializer and the rest of the
 * program, with no logic of their own. StatsSummary nests an OverallSummary and a ScopeSummary,
 * and each of those pairs a ScoringSummary with a StrokeSummary. AdvancedStatsBase<T> wraps any
 * payload with scope and context strings. The overview detail classes share a year through
 * OverviewDetailBase and add per-topic counts and averages. StatsFilter only carries the user id
 * passed to its constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.DataAnalysis
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized, each under its Name value.
    /// Renaming a C# property leaves the wire key unchanged, but editing a Name string breaks
    /// payloads already written with the old key.
    /// </summary>
    [DataContract]
    public class ScoringSummary
    {
        [DataMember(Name = "averageScore")]
        public double AverageScore { get; set; }
        [DataMember(Name = "eaglePercentage")]
        public double EaglePercentage { get; set; }
        [DataMember(Name = "birdiePercentage")]
        public double BirdiePercentage { get; set; }
        [DataMember(Name = "parPercentage")]
        public double ParPercentage { get; set; }
        [DataMember(Name = "bogeyPercentage")]
        public double BogeyPercentage { get; set; }
        [DataMember(Name = "doubleBogeyPercentage")]
        public double DoubleBogeyPercentage { get; set; }
        [DataMember(Name = "tripleBogeyPercentage")]
        public double TripleBogeyPercentage { get; set; }
    }

    /// <summary>
    /// Has the same members and wire names as ScopeSummary, so the two serialize identically. They
    /// are told apart only by which StatsSummary property holds them.
    /// </summary>
    [DataContract]
    public class OverallSummary
    {
        [DataMember(Name = "scoringSummary")]
        public ScoringSummary ScoringSummary { get; set; }
        [DataMember(Name = "strokeSummary")]
        public StrokeSummary StrokeSummary { get; set; }
    }

    /// <summary>
    /// Same shape as OverallSummary; it is kept as its own type so StatsSummary can hold the
    /// all-time figures separately.
    /// </summary>
    [DataContract]
    public class ScopeSummary
    {
        [DataMember(Name = "scoringSummary")]
        public ScoringSummary ScoringSummary { get; set; }
        [DataMember(Name = "strokeSummary")]
        public StrokeSummary StrokeSummary { get; set; }
    }

    [DataContract]
    public class StatsSummary
    {
        [DataMember(Name = "overallSummary")]
        public OverallSummary OverallSummary { get; set; }
        /// <summary>
        /// The C# name ScopeSummary is written and read as "allTimeScopeSummary", so code matching
        /// on raw keys must use that name.
        /// </summary>
        [DataMember(Name = "allTimeScopeSummary")]
        public ScopeSummary ScopeSummary { get; set; }
    }

    [DataContract]
    public class StrokeSummary
    {
        [DataMember(Name = "par3Average")]
        public double Par3Average { get; set; }
        [DataMember(Name = "par4Average")]
        public double Par4Average { get; set; }
        [DataMember(Name = "par5Average")]
        public double Par5Average { get; set; }
        [DataMember(Name = "front9Average")]
        public double Front9Average { get; set; }
        [DataMember(Name = "back9Average")]
        public double Back9Average { get; set; }
    }

    /// <summary>
    /// A generic envelope: T is fixed by the caller, for example one of the overview detail classes
    /// or a list of them, and is serialized under "data". Scope and StatsContext are free strings
    /// with no checks here.
    /// </summary>
    [DataContract]
    public class AdvancedStatsBase<T>
    {
        [DataMember(Name = "scope")]
        public string Scope { get; set; }
        [DataMember(Name = "statsContext")]
        public string StatsContext { get; set; }
        [DataMember(Name = "data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// Derived detail classes are also DataContract types, so they inherit Year as a serialized
    /// "year" member alongside their own members.
    /// </summary>
    [DataContract]
    public class OverviewDetailBase
    {
        [DataMember(Name = "year")]
        public int Year { get; set; }
    }

    [DataContract]
    public class ChartOverviewDetail : OverviewDetailBase
    {
        [DataMember(Name = "numberOfRounds")]
        public int NumberOfRounds { get; set; }
        [DataMember(Name = "average")]
        public float Average { get; set; }
        [DataMember(Name = "low")]
        public float Low { get; set; }
        [DataMember(Name = "high")]
        public float High { get; set; }
        /// <summary>
        /// The list has no initializer, so it stays null when the key is missing from the input.
        /// Callers should check it before enumerating.
        /// </summary>
        [DataMember(Name = "chartDetail")]
        public IList<ChartDetail> ChartDetail { get; set; }
    }

    [DataContract]
    public class ChartDetail
    {
        [DataMember(Name = "month")]
        public int Month { get; set; }
        [DataMember(Name = "date")]
        public System.DateTime Date { get; set; }
        [DataMember(Name = "value")]
        public float Value { get; set; }
    }

    [DataContract]
    public class GreenOverviewDetail : OverviewDetailBase
    {
        [DataMember(Name = "numberOfRounds")]
        public int NumberOfRounds { get; set; }
        [DataMember(Name = "puttingAveragePerRound")]
        public float PuttingAveragePerRound { get; set; }
        /// <summary>
        /// Per-hole and per-round putting figures are separate stored values; neither is computed
        /// from the other here.
        /// </summary>
        [DataMember(Name = "puttingAveragePerHole")]
        public float PuttingAveragePerHole { get; set; }
        [DataMember(Name = "par3AveragePerHole")]
        public float Par3AveragePerHole { get; set; }
        [DataMember(Name = "par4AveragePerHole")]
        public float Par4AveragePerHole { get; set; }
        [DataMember(Name = "par5AveragePerHole")]
        public float Par5AveragePerHole { get; set; }
        [DataMember(Name = "parSaveAverage")]
        public float ParSaveAverage { get; set; }
        [DataMember(Name = "girAverage")]
        public float GirAverage { get; set; }
        /// <summary>
        /// Raw counts travel beside the float averages, so a reader can weigh an average by how
        /// many greens or saves it covers.
        /// </summary>
        [DataMember(Name = "numberOfGreensInRegulation")]
        public int NumberOfGreensInRegulation { get; set; }
        [DataMember(Name = "numberOfParSaves")]
        public int NumberOfParSaves { get; set; }
        [DataMember(Name = "numberOfHoleSummaries")]
        public int NumberOfHoleSummaries { get; set; }
    }

    [DataContract]
    public class AccuracyOverviewDetail : OverviewDetailBase
    {
        [DataMember(Name = "numberOfRounds")]
        public int NumberOfRounds { get; set; }
        [DataMember(Name = "shortPercentage")]
        public float ShortPercentage { get; set; }
        [DataMember(Name = "leftPercentage")]
        public float LeftPercentage { get; set; }
        [DataMember(Name = "hitPercentage")]
        public float HitPercentage { get; set; }
        [DataMember(Name = "rightPercentage")]
        public float RightPercentage { get; set; }
        [DataMember(Name = "longPercentage")]
        public float LongPercentage { get; set; }
    }

    [DataContract]
    public class HazardOverviewDetail : OverviewDetailBase
    {
        [DataMember(Name = "numberOfRounds")]
        public int NumberOfRounds { get; set; }
        [DataMember(Name = "penaltiesAveragePerRound")]
        public float PenaltiesAveragePerRound { get; set; }
        [DataMember(Name = "penaltiesAveragePar3Holes")]
        public float PenaltiesAveragePar3Holes { get; set; }
        [DataMember(Name = "penaltiesAveragePar4Holes")]
        public float PenaltiesAveragePar4Holes { get; set; }
        [DataMember(Name = "penaltiesAveragePar5Holes")]
        public float PenaltiesAveragePar5Holes { get; set; }
        [DataMember(Name = "bunkersAverage")]
        public float BunkersAverage { get; set; }
        [DataMember(Name = "numberOfSandSaves")]
        public int NumberOfSandSaves { get; set; }
        /// <summary>
        /// A count of hazard records kept next to the averages; nothing here ties it to
        /// NumberOfRounds.
        /// </summary>
        [DataMember(Name = "numberOfHazardSummaries")]
        public int NumberOfHazardSummaries { get; set; }
    }

    /// <summary>
    /// No DataContract attribute and no parameterless constructor, so it is built directly with a
    /// user id rather than produced by the contract serializer. UserId can still be changed after
    /// construction.
    /// </summary>
    public class StatsFilter
    {
        public StatsFilter(int userId)
        {
            UserId = userId;
        }

        public int UserId { get; set; }
    }
}
