/*
 * One tee marker with its ratings, its front and back nine yardages (plain and female), per-hole
 * distances and provider links.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class TeeMarker
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<TeeMarkerRating> Ratings { get; set; }

        [DataMember]
        public short FrontNineDistanceYards { get; set; }

        [DataMember]
        public short BackNineDistanceYards { get; set; }

        [DataMember]
        public short FrontNineFemaleDistanceYards { get; set; }

        [DataMember]
        public short BackNineFemaleDistanceYards { get; set; }

        /// <summary>
        /// Both dictionaries use byte keys, and DataContractSerializer writes each one as a list of
        /// key and value pairs. This one maps to a short, while the next maps to a Distance.
        /// </summary>
        [DataMember]
        public Dictionary<byte, short> HoleDistanceYards { get; set; }

        [DataMember]
        public Dictionary<byte, Distance> HoleGenderDistanceYards { get; set; }

        /// <summary>
        /// Uses the GPAProvider class from this namespace.
        /// </summary>
        [DataMember]
        public List<GPAProvider> GPAProviders { get; set; }

    }

    
}
