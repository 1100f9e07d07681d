/*
 * Holds two course distances as shorts, so each is capped at 32,767. The male value is required
 * and the female value is nullable.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class Distance
    {
        [DataMember]
        public short MaleDistance { get; set; }
        /// <summary>
        /// Literally the FEMALE distance.
        /// </summary>
        [DataMember]
        public short? FemaleDistance { get; set; }

        /// <summary>
        /// This is the only constructor, so code that builds a Distance must supply both values.
        /// Pass null when there is no female distance.
        /// </summary>
        public Distance(short maleDistance, short? femaleDistance)
        {
            this.MaleDistance = maleDistance;
            this.FemaleDistance = femaleDistance;
        }
    }
}
