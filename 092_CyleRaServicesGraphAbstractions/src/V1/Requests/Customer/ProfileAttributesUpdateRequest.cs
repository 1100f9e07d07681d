/*
 * Batch of profile attribute edits keyed by attribute name, where each entry carries either a new
 * Value or a Delete flag for that key. The outer map is Required, so a null map fails validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Requests.Customer
{
    [DataContract]
    public class ProfileAttributesUpdateRequest
    {
        [DataMember]
        [Required]
        public Dictionary<string, ProfileAttributeUpdate> ProfileAttributeUpdates { get; set; }
    }

    [DataContract]
    public class ProfileAttributeUpdate
    {
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public bool Delete { get; set; }
    }
}
