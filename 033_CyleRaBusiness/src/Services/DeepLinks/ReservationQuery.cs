/*
 * Holds a reservation deep link: the reservation id and whether it is sanitized, next to the
 * source URI. ReservationQueryParser fills it through the nested Builder, and
 * ReservationInviteQuery derives from it. Equality needs the same runtime type and all three
 * values equal. Hashing folds the 64-bit id in as two 32-bit halves.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class ReservationQuery : UriQuery
    {
        public long ReservationId
        {
            get;
            protected set;
        }

        public bool IsSanitizedReservation
        {
            get;
            protected set;
        }

        protected ReservationQuery(string source, long reservationId, bool isSanitizedReservation) : base(source)
        {
            ReservationId = reservationId;
            IsSanitizedReservation = isSanitizedReservation;
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            else if ((obj == null) || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            ReservationQuery query = obj as ReservationQuery;

            if (!string.Equals(SourceUri, query.SourceUri) || (ReservationId != query.ReservationId) || (IsSanitizedReservation != query.IsSanitizedReservation))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int result = (SourceUri ?? "").GetHashCode();
            // The mask keeps the low 32 bits and the shift keeps the high 32 bits, so ids that
            // differ only above bit 31 still hash differently. Casting the masked value to int
            // wraps anything above int.MaxValue to a negative number.
            result = 31 * result + (int)(ReservationId & 0xFFFFFFFF);
            result = 31 * result + (int)(ReservationId >> 32);
            // The flag adds 1 when set and 0 when not.
            result = 31 * result + (IsSanitizedReservation ? 1 : 0);

            return result;
        }

        public class Builder : GenericBuilder<ReservationQuery>
        {
            protected long mReservationId;
            /// <summary>
            /// Stays false unless SetIsSanitizedReservation is called, and Build passes that
            /// default on.
            /// </summary>
            protected bool mIsSanitizedReservation;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override ReservationQuery Build()
            {
                return new ReservationQuery(mSourceUri, mReservationId, mIsSanitizedReservation);
            }

            public Builder SetReservationId(long reservationId)
            {
                mReservationId = reservationId;

                return this;
            }

            public Builder SetIsSanitizedReservation(bool isSanitizedReservation)
            {
                mIsSanitizedReservation = isSanitizedReservation;

                return this;
            }
        }
    }
}
