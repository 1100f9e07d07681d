/*
 * Holds one course entry from a course search, mapped to JSON keys through DataMember names.
 * Availability and active flags arrive as plain ints and are exposed as bools that are true for
 * any nonzero value, so a missing key counts as false. Coordinates become a LatLng on first read
 * and are cached. FullAddress is assembled from the address parts on each read, and IsFavorite is
 * kept outside the data contract.
 */
using CyleRa.CoursePlay.HoleGps.Model;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
    [DataContract]
    public class CourseInformation
    {
        [DataMember(Name = "active")]
        internal int Active { private get; set; } 

        public bool IsActive
        {
            get
            {
                return Active != 0;
            }
        }

        [DataMember(Name = "address1")]
        public string Address1 { get; set; }

        [DataMember(Name = "address2")]
        public string Address2 { get; set; }

        [DataMember(Name = "city")]
        public string City { get; set; }

        [DataMember(Name = "countryFull")]
        public string CountryFull { get; set; }

        [DataMember(Name = "countryShort")]
        public string CountryShort { get; set; }

        [DataMember(Name = "courseName")]
        public string CourseName { get; set; }

        [DataMember(Name = "distance")]
        public float Distance { get; set; }

        [DataMember(Name = "dressCode")]
        public string DressCode { get; set; }

        [DataMember(Name = "email")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "gpsAvailable")]
        internal int GpsAvailable { private get; set; }

        public bool IsGpsAvailable
        {
            get
            {
                return GpsAvailable != 0;
            }
        }

        [DataMember(Name = "id_course")]
        public string CourseId { get; set; }

        [DataMember(Name = "longitude")]
        public double Lng { get; set; }

        [DataMember(Name = "latitude")]
        public double Lat { get; set; }

        private LatLng _latLng;

        /// <summary>
        /// Lazily created from Lat and Lng and cached, so later changes to either coordinate are
        /// not reflected.
        /// </summary>
        public LatLng LatLng
        {
            get
            {
                if (_latLng == null)
                {
                    _latLng = new LatLng(Lat, Lng);
                }

                return _latLng;
            }
        }

        [DataMember(Name = "layoutHoles")]
        public int HoleCount { get; set; }

        [DataMember(Name = "phone")]
        public string Phone { get; set; }

        [DataMember(Name = "scorecardAvailable")]
        internal int ScorecardAvailable { private get; set; } 

        public bool IsScorecardAvailable
        {
            get
            {
                return ScorecardAvailable != 0;
            }
        }

        [DataMember(Name = "stateFull")]
        public string StateFull { get; set; }

        [DataMember(Name = "stateShort")]
        public string StateShort { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "vectorAvailable")]
        internal int VectorAvailable { private get; set; } 

        public bool IsVectorAvailable
        {
            get
            {
                return VectorAvailable != 0;
            }
        }

        [DataMember(Name = "zipCode")]
        public string ZipCode { get; set; }

        /// <summary>
        /// Joins the parts in this order: Address1, Address2 and City with no separator between
        /// them, then ", " StateShort " " ZipCode ", " CountryShort; a null part adds nothing. For
        /// example, "1 Elm St", null, "Ayr", "ON", "N0B", "CA" gives "1 Elm StAyr, ON N0B, CA".
        /// JsonIgnore keeps it out of JSON written by Newtonsoft.Json.
        /// </summary>
        [JsonIgnore]
        public string FullAddress
        {
            get
            {
                return Address1 + Address2 + City + ", " + StateShort + " " + ZipCode + ", " + CountryShort;
            }
        }

        /// <summary>
        /// Has no DataMember, so with DataContract on the class it is not read from or written to
        /// serialized data and has to be set by the app.
        /// </summary>
        public bool IsFavorite { get; set; }
    }
}
