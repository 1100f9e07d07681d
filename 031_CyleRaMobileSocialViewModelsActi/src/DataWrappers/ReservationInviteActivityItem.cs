/*
 * Feed item for a reservation invite, built on the reservation item. The reservation id is read
 * from the invite metadata, while the source object's own id serves as the invite id. Split
 * payment follows whether the metadata reports a reservation group.
 */
using Cylera.Social.Model;
using CyleRa.ActivityFeed.Models;
using CyleRa.ActivityFeed.Models.Metadata;
using System;

namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers
{
    public class ReservationInviteActivityItem : ReservationActivityItem
    {
        public override string ReservationId
        {
            get
            {
                // Null when any step of the metadata chain is missing.
                return SourceObject?.Metadata?.ReservationInviteMetadata?.ReservationId?.ToString();
            }
        }

        public string ReservationInviteId
        {
            get
            {
                return SourceObject?.Object?.Id;
            }
        }

        public bool IsSplitPayment
        {
            get
            {
                // False when the metadata or its group flag is absent.
                return SourceObject?.Metadata?.ReservationInviteMetadata?.HasReservationGroup ?? false;
            }
        }

        public ActivityRequestType RequestType { get; set; }

        public ProfileBase Profile { get; set; }

        public string ProfileDestinationUrl { get; set; }

        public Action ProfileOnClick { get; set; }

        public ReservationInviteActivityItem() { }
    }
}
