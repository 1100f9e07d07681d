using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    /// <summary>
    /// CompetitionRound
    /// </summary>
    [DataContract]
    public class CompetitionRound
    {
        /// <summary>
        /// Competition Round Id
        /// </summary>
        [DataMember]
        public int CompetitionRoundId { get; set; }

        /// <summary>
        /// Competition Id
        /// </summary>
        [DataMember]
        public int CompetitionId { get; set; }

        /// <summary>
        /// Order Id
        /// </summary>
        [DataMember]
        public byte OrderId { get; set; }

        /// <summary>
        /// Competition Hole Type. This property represents the number holes to be played in the round
        /// </summary>
        [DataMember]
        public CompetitionHoleType CompetitionHoleType { get; set; }

        /// <summary>
        /// Round description
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// The number of possible worst holes to score that will be allowed to be dropped
        /// </summary>
        [DataMember]
        public byte DropWorstHoles { get; set; }

        /// <summary>
        /// Max Hole Score setting
        /// </summary>
        [DataMember]
        public MaxHoleScoreSetting MaxHoleScoreSetting { get; set; }

        /// <summary>
        /// Game Type Name
        /// </summary>
        [DataMember]
        public string GameTypeName { get; set; }

        /// <summary>
        /// Max Hole Score Multiple
        /// </summary>
        [DataMember]
        public byte? MaxHoleScoreMultiple { get; set; }

        /// <summary>
        /// Max Hole Score Additional
        /// </summary>
        [DataMember]
        public short? MaxHoleScoreAdditional { get; set; }

        /// <summary>
        /// Game Format Points Hole-in-one
        /// </summary>
        [DataMember]
        public short? GameFormatPointsHoleInOne { get; set; }

        /// <summary>
        /// Game Format Points Condor Or Better
        /// </summary>
        [DataMember]
        public short? GameFormatPointsCondorOrBetter { get; set; }

        /// <summary>
        /// Game Format Points Albatross
        /// </summary>
        [DataMember]
        public short? GameFormatPointsAlbatross { get; set; }

        /// <summary>
        /// Game Format Points Eagle
        /// </summary>
        [DataMember]
        public short? GameFormatPointsEagle { get; set; }

        /// <summary>
        /// Game Format Points Birdie
        /// </summary>
        [DataMember]
        public short? GameFormatPointsBirdie { get; set; }

        /// <summary>
        /// Game Format Points Par
        /// </summary>
        [DataMember]
        public short? GameFormatPointsPar { get; set; }

        /// <summary>
        /// Game Format Points Bogey
        /// </summary>
        [DataMember]
        public short? GameFormatPointsBogey { get; set; }

        /// <summary>
        /// Game Format Points DoubleBogey
        /// </summary>
        [DataMember]
        public short? GameFormatPointsDoubleBogey { get; set; }

        /// <summary>
        /// Game Format Points TripleBogey+
        /// </summary>
        [DataMember]
        public short? GameFormatPointsTripleBogeyPlus { get; set; }
    }
}
