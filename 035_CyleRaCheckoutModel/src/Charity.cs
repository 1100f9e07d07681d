/*
 * Data contract for a charity offered at checkout, carrying its identity, suggested amounts and
 * support types, plus display settings from which it derives a subtitle and a usable link.
 */
using Cylera.Mobile.Services.Common.Resources;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    public class Charity : ICharityConfig
    {
        #region Constants

        private const string CharityDescriptionTemplate = "I'd like to make a charitable donation to {0}. Learn More";
        private const string CharityCustomDescriptionTemplate = "{0} Learn More";
        public const string CharityLearMoreText = "Learn More";

        #endregion

        #region Data Members

        [DataMember(Name = "CharityID")]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public IEnumerable<decimal> SuggestedContributionAmounts { get; set; }

        #endregion

        #region Ignore Data Members

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string EmployerIdentificationNumber { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember(Name = "CharitySupportType")]
        public IEnumerable<CharitySupportType> CharitySupportTypes { get; set; }

        /// <summary>
        /// From here to the end of the region the properties carry no DataMember attribute, so
        /// under the class's DataContract opt-in the serializer neither reads nor writes them.
        /// </summary>
        public bool Enabled { get; set; }

        public string CharityId { get; set; }

        public string ImageUrl { get; set; }

        public string PrimaryColor { get; set; }

        public bool AutoOptIn { get; set; }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string CharityUrl { get; set; }

        public int AutoOptInCacheInHours { get; set; }

        #endregion

        #region Computed Properties

        public bool HasTitle => !string.IsNullOrWhiteSpace(Title);
        public bool HasSubTitle => !string.IsNullOrWhiteSpace(Subtitle);
        public bool HasValidUrl => ValidUrl != null;
        
        public string FinalSubtitle => 
            this.HasSubTitle ? 
            ModuleResources.ToLocalBrand(String.Format(Charity.CharityCustomDescriptionTemplate, Subtitle)) : 
            ModuleResources.ToLocalBrand(String.Format(Charity.CharityDescriptionTemplate, Name));

        /// <summary>
        /// Recomputed on every read, so each use of ValidUrl or HasValidUrl parses the URLs again.
        /// </summary>
        public string ValidUrl => GetValidUrl();

        /// <summary>
        /// Prefers CharityUrl and falls back to Url, and returns either one only if it parses as an
        /// absolute URI. A relative or empty value is skipped, and null means neither one
        /// qualified.
        /// </summary>
        protected virtual string GetValidUrl()
        {
            if (Uri.TryCreate(CharityUrl, UriKind.Absolute, out var charityUrl))
            {
                return CharityUrl;
            }
            
            if (Uri.TryCreate(Url, UriKind.Absolute, out var donationUrl))
            {
                return Url;
            }
            
            return null;
        }
        #endregion
    }
}
