/*
 * Holds a facility deep link: a facility id, an optional facility name and a date, next to the
 * source URI from the UriQuery base. The nested Builder unescapes the name. It can also derive the
 * date from a weekday by moving forward from today to the next matching day. Build passes the
 * values to the protected constructor, which also runs the name through the base Trim. Equality
 * and hashing cover all four values, and the details, review and tee time subclasses reuse them.
 */
using System;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.Services.DeepLinks
{
    public class FacilityQuery : UriQuery
    {
        public int FacilityId
        {
            get;
            protected set;
        }

        public string FacilityName
        {
            get;
            protected set;
        }

        public DateTime Date
        {
            get;
            protected set;
        }

        protected FacilityQuery(string source, int facilityId, string facilityName, DateTime datetime) : base(source)
        {
            FacilityId = facilityId;
            // The name goes through the base Trim, with null as the second argument, before it is
            // stored.
            FacilityName = Trim(facilityName, null);
            Date = datetime;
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

            FacilityQuery query = obj as FacilityQuery;

            // Dates are compared by DateTime equality, which includes the time of day, so two
            // values on the same calendar day but at different times do not match.
            if (!string.Equals(SourceUri, query.SourceUri) || (FacilityId != query.FacilityId) || !string.Equals(FacilityName, query.FacilityName) || Date != query.Date)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int result = (SourceUri ?? "").GetHashCode();
            result = 31 * result + FacilityId;
            // A null name hashes like the empty string, but Equals still tells null and the empty
            // string apart.
            result = 31 * result + (FacilityName ?? "").GetHashCode();
            result = 31 * result + Date.GetHashCode();

            return result;
        }

        public class Builder : GenericBuilder<FacilityQuery>
        {
            protected int mFacilityId;

            protected string mFacilityName;

            protected DateTime mDate;

            public Builder()
            {
            }

            public Builder(string sourceUri) : base(sourceUri)
            {
            }

            public override FacilityQuery Build()
            {
                return new FacilityQuery(mSourceUri, mFacilityId, mFacilityName, mDate);
            }

            public Builder SetFacilityId(int facilityId)
            {
                mFacilityId = facilityId;

                return this;
            }

            public Builder SetFacilityName(string facilityName)
            {
                mFacilityName = UnescapeDataString(facilityName);

                return this;
            }

            /// <summary>
            /// Starts from the local DateTime.Today, so the resulting date has a zero time of day
            /// and depends on the device's current date.
            /// </summary>
            public Builder SetWeekday(DayOfWeek weekday)
            {
                DateTime dateTime = GetNextWeekday(DateTime.Today, weekday);

                return SetDate(dateTime);
            }

            public Builder SetDate(DateTime dateTime)
            {
                mDate = dateTime;

                return this;
            }

            /// <summary>
            /// Virtual, so a derived builder can change how the target date is picked.
            /// </summary>
            protected virtual DateTime GetNextWeekday(DateTime start, DayOfWeek day)
            {
                // Adding 7 before the modulo keeps the result in 0 to 6 when the target weekday
                // comes earlier in the week. For example, starting on Friday (5) with a target of
                // Monday (1) gives (1 - 5 + 7) % 7 = 3, so the date three days later. A target
                // equal to today's weekday gives 0 and returns the start date itself.
                int daysToAdd = ((int)day - (int)start.DayOfWeek + 7) % 7;

                return start.AddDays(daysToAdd);
            }
        }
    }
}
