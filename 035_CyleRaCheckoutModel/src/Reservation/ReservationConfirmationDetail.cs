/*
 * Extends a reservation confirmation with serialized facility details; the rate tags and facility
 * reviews lack DataMember and so are kept only in memory.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationConfirmationDetail : ReservationConfirmation
    {
        #region Data Members

        [DataMember]
        public FacilityDetail Facility { get; set; }

        public IList<RateTag> RateTags { get; set; }

        public ReviewCollection FacilityReviewsCollection { get; set; }

        #endregion
    }
}
