/*
 * Carries the device and user context handed to a quick links web view, marked for data contract
 * serialization. It mixes location, identity, product, rewards, savings and reservation details.
 * The view models set DataUrl and RewardPointsEarned on it. Nullable members let a value be absent
 * rather than default to zero or a minimum date. It also exposes three marker strings for busy and
 * error signalling.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Business.QuickLinks
{
    [DataContract]
    public class QuickLinkDeviceData
    {
        /// <summary>
        /// Marker strings returned by the virtual tag properties below, which a subclass can
        /// override to supply different markers.
        /// </summary>
        public const string ErrorMessage = "#error";
        public const string IsBusyTrueMessage = "#isbusy:true";
        public const string IsBusyFalseMessage = "#isbusy:false";

        [DataMember]
        public string AppId { get; set; }
        [DataMember]
        public string RegionName { get; set; }
        [DataMember]
        public double Lat { get; set; }
        [DataMember]
        public double Lon { get; set; }
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string DataUrl { get; set; }
        [DataMember]
        public bool IsAuthenticated { get; set; }
        [DataMember]
        public int ProductTypeId { get; set; }
        [DataMember]
        public int ProductId { get; set; }
        [DataMember]
        public int ProductPriceId { get; set; }
        /// <summary>
        /// Set by the rewards view model to 100 minus the points still needed for the next reward,
        /// or 0 when no profile was found.
        /// </summary>
        [DataMember]
        public float RewardPointsEarned { get; set; }
        [DataMember]
        public string EmailAddress { get; set; }
        [DataMember]
        public float? Handicap { get; set; }
        [DataMember]
        public decimal? GPEstimatedSavings { get; set; }
        [DataMember]
        public decimal? GPActualSavings { get; set; }
        [DataMember]
        public DateTime? Birthday { get; set; }
        [DataMember]
        public DateTime? LastReservationDate { get; set; }
        [DataMember]
        public DateTime? NextReservationDate { get; set; }
        [DataMember]
        public string NextReservationCourseName { get; set; }
        [DataMember]
        public int? NextReservationPlayerCount { get; set; }
        [DataMember]
        public double DaysSinceInstall { get; set; }
        [DataMember]
        public string CurrentAppVersionNumber { get; set; }
        [DataMember]
        public bool IsGPAutoRenew { get; set; }
        [DataMember]
        public DateTime GPExpirationDate { get; set; }
        [DataMember]
        public virtual string IsBusyTrueTag => IsBusyTrueMessage;
        [DataMember]
        public virtual string IsBusyFalseTag => IsBusyFalseMessage;
        [DataMember]
        public virtual string ErrorTag => ErrorMessage;
    }
}
