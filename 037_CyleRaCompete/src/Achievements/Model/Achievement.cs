/*
 * Achievement record for DataContract serializers, with an Id, a name, a description and a date
 * earned that can be null.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Compete.Achievements.Model
{
    /// <summary>
    /// Only members marked DataMember are serialized.
    /// </summary>
    [DataContract]
    public class Achievement
    {
        /// <summary>
        /// model for Achievements
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public DateTime? DateEarned { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
