/*
 * Immutable summary of one reservation and of the holder's relationship to its invite. Every
 * stored value is set once in the constructor and exposed through get-only properties.
 */
using System;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Social.Model.Services.Common
{
    public class ReservationData
    {
        public InviteOwnership Relationship { get; }
        /// <summary>
        /// This value is derived, not stored: it is true only for IsOwner, so IsInvitee and None
        /// both give false.
        /// </summary>
        public Boolean IsOwner => Relationship == InviteOwnership.IsOwner;
        public DateTimeOffset Date { get; }
        public long FacilityId { get; }
        public string CourseName { get; }
        public int PlayerCount { get; }
        public ProfileDetails Inviter { get;}
        public ProfileDetails Invitee { get; }
        public Boolean IsSplitPayment { get; }
        public Boolean IsExpired { get; }
        public long ReviewId { get; }

        /// <summary>
        /// Arguments are stored as passed with no checks, so inviter and invitee may be null.
        /// </summary>
        public ReservationData(InviteOwnership relationship, DateTimeOffset date, long facilityId, string courseName, int playerCount, ProfileDetails inviter, ProfileDetails invitee, Boolean isSplitPayment, Boolean isExpired, long reviewId)
        {
            this.Relationship = relationship;
            this.Date = date;
            this.FacilityId = facilityId;
            this.CourseName = courseName;
            this.PlayerCount = playerCount;
            this.Inviter = inviter;
            this.Invitee = invitee;
            this.IsSplitPayment = isSplitPayment;
            this.IsExpired = isExpired;
            this.ReviewId = reviewId;
        }
    }
}
