/*
 * Defines a check-in query that holds a reservation id and a facility id. It also defines a parser
 * that reads both ids from the last two slash-separated segments of a link, returning null unless
 * both are present and numeric.
 */
using CyleRa.Mobile.Util.UriQuery.Model;
using CyleRa.Mobile.Util.UriQuery.Parser;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class SmartPlayPayCheckInQuery : UriQuery
    {
        public long ReservationID { get; set; }
        public long FacilityID { get; set; }

        public SmartPlayPayCheckInQuery(string source, long reservationID, long facilityID) : base(source)
        {
            this.FacilityID = facilityID;
            this.ReservationID = reservationID;
        }
    }
    
    public class SmartPlayPayCheckInQueryParser : UriStringParser<SmartPlayPayCheckInQuery>
    {
        public override SmartPlayPayCheckInQuery Parse(string uriString)
        {
            string reservationIdString;
            string facilityIdString;

            try
            {
                string[] parts = uriString.Split('/');

                if (parts.Length < 3)
                {
                    return null;
                }

                reservationIdString = parts[parts.Length - 1];
                facilityIdString = parts[parts.Length - 2];
            }
            catch (System.IndexOutOfRangeException e)
            {
                System.Console.WriteLine("Exception in SmartPlayPayCheckInQueryParser \n\turiString=" + uriString + " \n\tExceptionMessage=" + e.Message );
                return null;
            }

            // Each segment must be longer than one character, so a single-digit id yields null
            // even though it would parse.
            if (reservationIdString.Length > 1 && facilityIdString.Length > 1)
            {
                bool reservationIdParsed = long.TryParse(reservationIdString, out long reservationIdLong);
                bool facilityIdParsed = long.TryParse(facilityIdString, out long facilityIdLong);

                // Non-numeric or out-of-range values make TryParse fail and produce null.
                if (reservationIdParsed && facilityIdParsed)
                {
                    return new SmartPlayPayCheckInQuery(uriString, reservationIdLong, facilityIdLong);
                }
            }

            return null;
        }
    }
}
