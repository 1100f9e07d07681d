/*
 * Names the holes whose scores are reset; Required rejects only a null list, so an empty list
 * passes validation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class ResetHoleScoresRequest
    {
        [DataMember]
        [Required]
        public List<int> Holes { get; set; }
    }
}
