/*
 * Named preset of points per scoring category, from hole in one and condor or better down to
 * triple bogey or worse.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GameSettings
{
    [DataContract]
    public class PointGamePreset
    {
        /// <summary>
        /// A byte id, so preset ids range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte PointGamePresetId { get; set; } 

        [DataMember] 
        public string Name { get; set; } 

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Only this value is nullable. Every other category is a plain short that reads 0 when not
        /// set.
        /// </summary>
        [DataMember]
        public short? GameFormatPointsHoleInOne { get; set; }

        [DataMember]
        public short GameFormatPointsCondorOrBetter { get; set; }

        [DataMember]
        public short GameFormatPointsAlbatross { get; set; }

        [DataMember]
        public short GameFormatPointsEagle { get; set; }

        [DataMember]
        public short GameFormatPointsBirdie { get; set; }

        [DataMember]
        public short GameFormatPointsPar { get; set; }

        [DataMember]
        public short GameFormatPointsBogey { get; set; }

        [DataMember]
        public short GameFormatPointsDoubleBogey { get; set; }

        [DataMember]
        public short GameFormatPointsTripleBogeyOrWorse { get; set; }
    }
}
