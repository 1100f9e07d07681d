/*
 * Flattened input for creating a competition that validates itself through IValidatableObject. The
 * course is chosen either by a golf course id or by a host country, and Validate requires exactly
 * one of the two.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class CreateSimpleCompetitionRequest : IValidatableObject
    {
        [DataMember]
        public bool AllowNonAdminInvites { get; set; }

        [DataMember]
        public short Capacity { get; set; }
        
        [DataMember]
        public DateTime EndDateTimeUtc { get; set; }

        [DataMember]
        public short EntryCutoffMinutes { get; set; }

        [DataMember]
        public decimal EntryFee { get; set; }

        [DataMember]
        public string FemaleTeeMarker { get; set; }

        /// <summary>
        /// Nullable so the course can be left out in favour of HostCountry.
        /// </summary>
        [DataMember]
        public int? GolfCourseId { get; set; }
        
        [DataMember]
        public byte HandicapPercentage { get; set; }

        [DataMember]
        public string JoinCode { get; set; }

        [DataMember]
        public string MaleTeeMarker { get; set; }

        [DataMember]
        public string Notes { get; set; }

        [DataMember]
        public PaymentType PaymentType { get; set; }

        [DataMember]
        public string Prizes { get; set; }

        [DataMember]
        public string Rules { get; set; }

        [DataMember]
        public CompetitionSearchability Searchability { get; set; }

        [DataMember]
        public bool StablefordScoring { get; set; }
        
        [DataMember]
        public DateTime StartDateTimeUtc { get; set; }
        
        [DataMember]
        public short SubmissionCutoffMinutes { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string HostCountry { get; set; }

        [DataMember]
        public int? SponsorshipCampaignId { get; set; }

        /// <summary>
        /// Validator calls this after the property attributes pass. The errors are yielded lazily,
        /// so a caller sees none until it enumerates the result.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Neither given: a null GolfCourseId with a HostCountry that is null, empty or
            // whitespace such as "  " yields the first error.
            if (!GolfCourseId.HasValue && string.IsNullOrWhiteSpace(this.HostCountry))
            {
                yield return new ValidationResult("You must specify either HostCountry or GolfCourseId.");
            }


            // Both given: a GolfCourseId of 12 with any non-blank HostCountry yields the second
            // error. The two conditions exclude each other, so at most one message is returned.
            if (GolfCourseId.HasValue && !string.IsNullOrWhiteSpace(this.HostCountry))
            {
                yield return new ValidationResult("You must specify either HostCountry or GolfCourseId but not both.");
            }
        }
    }
}
