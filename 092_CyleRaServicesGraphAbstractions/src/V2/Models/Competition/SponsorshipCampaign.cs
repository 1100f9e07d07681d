/*
 * Data-contract record for a sponsorship campaign: an integer id, a title, a competition tag and
 * four string fields holding banner, details, logo and terms URLs.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class SponsorshipCampaign
    {
        [DataMember]
        public int SponsorshipCampaignId { get; set; }
        [DataMember]
        public string CampaignTitle { get; set; }
        [DataMember]
        public string CompetitionTag { get; set; }
        [DataMember]
        public string CompetitionBannerUrl { get; set; }
        [DataMember]
        public string DetailsUrl { get; set; }
        [DataMember]
        public string LogoUrl { get; set; }
        [DataMember]
        public string TermsAndConditionsUrl { get; set; }        
    }
}
