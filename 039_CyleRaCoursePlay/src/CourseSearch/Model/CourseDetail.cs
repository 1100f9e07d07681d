/*
 * Holds one golf course's details as read through a data contract, with each property bound to a
 * JSON key by its DataMember name. Numeric flags are kept in internal nullable ints with private
 * getters, and public bool properties expose them as nonzero tests. The coordinate pair becomes a
 * LatLng on first read, and that object is reused afterwards.
 */
using CyleRa.CoursePlay.HoleGps.Model;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
    [DataContract]
    public class CourseDetail
    {
        [DataMember(Name = "active")]
        internal int? Active { private get; set; } 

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

        [DataMember(Name = "dressCode")]
        public string DressCode { get; set; }

        [DataMember(Name = "email")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "gpsAvailable")]
        internal int? GpsAvailable { private get; set; } 

        public bool IsGpsAvailable
        {
            get
            {
                return GpsAvailable != 0;
            }
        }
        
        [DataMember(Name = "longitude")]
        public double Lng { get; set; }

        [DataMember(Name = "latitude")]
        public double Lat { get; set; }

        private LatLng _latLng;

        /// <summary>
        /// Built from Lat and Lng the first time it is read and cached in _latLng, so setting Lat
        /// or Lng afterwards does not change the returned object.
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
        public int? HoleCount { get; set; }

        [DataMember(Name = "phone")]
        public string Phone { get; set; }

        [DataMember(Name = "scorecardAvailable")]
        internal int? ScorecardAvailable { private get; set; } 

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
        internal int? VectorAvailable { private get; set; } 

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
        /// Unlike the flags above, this is a non-nullable int, so IsValid is false for 0, including
        /// when the key is absent and the value stays at its default, and true for any other value.
        /// </summary>
        [DataMember(Name = "Status")]
        internal int Status { get; set; }

        public bool IsValid
        {
            get
            {
                return Status != 0;
            }
        }
    }
}
