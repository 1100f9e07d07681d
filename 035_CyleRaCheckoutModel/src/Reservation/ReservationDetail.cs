/*
 * Data contract describing a reservation's id, player count, channel id, guest information and any
 * change message, with the id members sent under names ending in "ID".
 */
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationDetail
    {
        [DataMember(Name = "ReservationID")]
        public long ReservationId { get; set; }

        [DataMember]
        public int Players { get; set; }

        [DataMember(Name = "ChannelID")]
        public string ChannelId { get; set; }

        [DataMember]
        public GuestInfo GuestInfo { get; set; }

        [DataMember]
        public ReservationDetailChange DetailChangeInformation { get; set; }


    }
}
