/*
 * Per-hole scoring settings for a template variant stage. They hold a starting hole, a maximum
 * hole score rule with an optional multiple and additional amount, optional points for each score
 * type, and values for par three, four and five holes. CasualPlaySideGameStageHole has the same
 * fields.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    public class SideGameTemplateVariantStageHole
    {
        [DataMember]
        public byte StartingHole { get; set; }

        [DataMember]
        public MaxHoleScoreSetting MaxHoleScoreSetting { get; set; }

        [DataMember]
        public byte? MaxHoleScoreMultiple { get; set; }

        [DataMember]
        public short? MaxHoleScoreAdditional { get; set; }

        /// <summary>
        /// Each points value is nullable, so leaving it out stays distinct from awarding zero
        /// points.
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
        /// Unlike the points, these par values are non-nullable bytes and are 0 when a payload
        /// omits them.
        /// </summary>
        [DataMember]
        public byte ParFiveValue { get; set; }
            
        [DataMember]
        public byte ParFourValue { get; set; }
            
        [DataMember]
        public byte ParThreeValue { get; set; }
    }
}
