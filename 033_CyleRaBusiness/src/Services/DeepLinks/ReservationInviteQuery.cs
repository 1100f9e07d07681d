/*
 * Extends ReservationQuery with the id of a reservation invite. The constructor always passes
 * false for the sanitized flag, and the Builder offers no setter for it, so every invite query
 * reports IsSanitizedReservation as false. Equals and GetHashCode cover the source URI, the
 * reservation id, the flag and the invite id. The exact type check keeps an invite query from ever
 * equaling a plain ReservationQuery for the same reservation.
 */
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class ReservationInviteQuery : ReservationQuery
    {
        public long ReservationInviteId
        {
            get;
            protected set;
        }

        protected ReservationInviteQuery(string source, long reservationId, long reservationInviteId) : base(source, reservationId, false)
        {
            ReservationInviteId = reservationInviteId;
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

            ReservationInviteQuery query = obj as ReservationInviteQuery;

            if (!string.Equals(SourceUri, query.SourceUri) || (ReservationId != query.ReservationId) || (IsSanitizedReservation != query.IsSanitizedReservation) || (ReservationInviteId != query.ReservationInviteId))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int result = (SourceUri ?? "").GetHashCode();
            // Each 64-bit id is folded in as its low 32 bits and then its high 32 bits. For
            // example, 5,000,000,000 gives a low part of 705,032,704 and a high part of 1; ids
            // below 2^31 give a high part of 0.
            result = 31 * result + (int)(ReservationId & 0xFFFFFFFF);
            result = 31 * result + (int)(ReservationId >> 32);
            result = 31 * result + (IsSanitizedReservation ? 1 : 0);
            result = 31 * result + (int)(ReservationInviteId & 0xFFFFFFFF);
            result = 31 * result + (int)(ReservationInviteId >> 32);

            return result;
        }

        /// <summary>
        /// Hides ReservationQuery.Builder, so ReservationInviteQuery.Builder names this class; it
        /// derives from GenericBuilder directly and shares no fields or setters with the base
        /// builder.
        /// </summary>
        public new class Builder : GenericBuilder<ReservationInviteQuery>
        {
            protected long mReservationId;
            protected long mReservationInviteId;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override ReservationInviteQuery Build()
            {
                return new ReservationInviteQuery(mSourceUri, mReservationId, mReservationInviteId);
            }

            public Builder SetReservationId(long reservationId)
            {
                mReservationId = reservationId;

                return this;
            }

            public Builder SetReservationInviteId(long reservationInviteId)
            {
                mReservationInviteId = reservationInviteId;

                return this;
            }
        }
    }
}
