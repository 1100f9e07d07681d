/*
 * Carries the checkout values read from a deep link: a facility id, a tee time rate id and an
 * optional primary reservation id, next to the source URI kept by the UriQuery base. Instances
 * come from the nested Builder, whose setters fill protected fields and whose Build hands them to
 * the protected constructor. Equals and GetHashCode both cover the source URI and all three
 * values, so two queries for the same link and values compare and hash alike.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class CheckoutFlowQuery : UriQuery
    {
        public int FacilityId
        {
            get;
            protected set;
        }

        public int TeeTimeRateId
        {
            get;
            protected set;
        }

        public int? PrimaryReservationId
        {
            get;
            protected set;
        }

        /// <summary>
        /// Protected, so code outside the type hierarchy obtains instances through Builder.Build.
        /// </summary>
        protected CheckoutFlowQuery(string source, int facilityId, int teeTimeRateId, int? primaryReservationId) : base(source)
        {
            FacilityId = facilityId;
            TeeTimeRateId = teeTimeRateId;
            PrimaryReservationId = primaryReservationId;
        }

        public override bool Equals(object obj)
        {
            // The same instance returns at once; otherwise the exact runtime type must match, so
            // an instance of a subclass never equals a base instance that holds the same values.
            if (this == obj)
            {
                return true;
            }
            else if ((obj == null) || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            CheckoutFlowQuery query = obj as CheckoutFlowQuery;

            if (!string.Equals(SourceUri, query.SourceUri) || (FacilityId != query.FacilityId) || (TeeTimeRateId != query.TeeTimeRateId) || (PrimaryReservationId != query.PrimaryReservationId))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // A null SourceUri hashes like the empty string; each later value is folded in by
            // multiplying by 31 and adding, and the sum wraps on int overflow in the default
            // unchecked context.
            int result = (SourceUri ?? "").GetHashCode();
            result = 31 * result + FacilityId;
            result = 31 * result + TeeTimeRateId;
            // A null PrimaryReservationId adds 0, the same as an id of 0; Equals still tells those
            // two apart, so they only share a hash value.
            result = 31 * result + (PrimaryReservationId.GetValueOrDefault());

            return result;
        }

        /// <summary>
        /// Fields never set keep their defaults when Build runs: 0 for both int ids and null for
        /// the primary reservation.
        /// </summary>
        public class Builder : GenericBuilder<CheckoutFlowQuery>
        {
            protected int mFacilityId;

            protected int mTeeTimeRateId;

            protected int? mPrimaryReservationId;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override CheckoutFlowQuery Build()
            {
                return new CheckoutFlowQuery(mSourceUri, mFacilityId, mTeeTimeRateId, mPrimaryReservationId);
            }

            public Builder SetFacilityId(int facilityId)
            {
                mFacilityId = facilityId;

                return this;
            }

            public Builder SetTeeTimeRateId(int teeTimeRateId)
            {
                mTeeTimeRateId = teeTimeRateId;

                return this;
            }

            public Builder SetPrimaryReservationId(int? primaryReservationId)
            {
                mPrimaryReservationId = primaryReservationId;

                return this;
            }
        }
    }
}
