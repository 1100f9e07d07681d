/*
 * Describes the stages of a side game and the per-hole settings inside each stage. A stage points
 * back to its game by CasualPlaySideGameId and carries a StageOrder, name, status, handicap
 * percentage and a list of CasualPlaySideGameStageHole. Each hole entry has the same fields, with
 * the same types, as SideGameTemplateVariantStageHole.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class CasualPlaySideGameStage
    {
        [DataMember]
        public long CasualPlaySideGameId { get; set; }

        [DataMember]
        public int StageOrder { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public CasualPlaySideGameStageStatus Status { get; set; }

        [DataMember]
        public byte HandicapPercentage { get; set; }

        [DataMember]
        public List<CasualPlaySideGameStageHole> Holes { get; set; }
    }

    [DataContract]
    public class CasualPlaySideGameStageHole
    {
        [DataMember]
        public byte StartingHole { get; set; }

        [DataMember]
        public MaxHoleScoreSetting MaxHoleScoreSetting { get; set; }

        /// <summary>
        /// The multiple is a nullable byte and the additional amount a nullable signed short, so
        /// only the additional amount can hold a negative value.
        /// </summary>
        [DataMember]
        public byte? MaxHoleScoreMultiple { get; set; }

        [DataMember]
        public short? MaxHoleScoreAdditional { get; set; }

        /// <summary>
        /// Each of the nine points values, from hole in one down to triple bogey or worse, is
        /// nullable, so an absent value stays distinct from zero points.
        /// </summary>
        [DataMember]
        public short? GameFormatPointsHoleInOne { get; set; }

        [DataMember]
        public short? GameFormatPointsCondorOrBetter { get; set; }

        [DataMember]
        public short? GameFormatPointsAlbatross { get; set; }

        [DataMember]
        public short? GameFormatPointsEagle { get; set; }

        [DataMember]
        public short? GameFormatPointsBirdie { get; set; }

        [DataMember]
        public short? GameFormatPointsPar { get; set; }

        [DataMember]
        public short? GameFormatPointsBogey { get; set; }

        [DataMember]
        public short? GameFormatPointsDoubleBogey { get; set; }

        [DataMember]
        public short? GameFormatPointsTripleBogeyPlus { get; set; }

        /// <summary>
        /// Non-nullable bytes, so each par value is 0 when a payload leaves it out.
        /// </summary>
        [DataMember]
        public byte ParFiveValue { get; set; }

        [DataMember]
        public byte ParFourValue { get; set; }

        [DataMember]
        public byte ParThreeValue { get; set; }
    }
}
