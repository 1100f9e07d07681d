/*
 * Extends the base profile with status, biography, friend count, booking metrics, memberships,
 * favorite courses and a list of named attributes.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfileDetails : ProfileBase
    {
        [DataMember]
        public ProfileStatus ProfileStatus {get;set;}
        
		[DataMember]
		public string Biography { get; set; }

		[DataMember]
		public int FriendCount { get; set; }
        
        [DataMember]
        public ProfileDetailOptionData<BookingMetrics> BookingMetrics { get; set; }
        
        [DataMember]
        public ProfileDetailOptionData<ProductMemberships> ProductMemberships { get; set; }
        
        /// <summary>
        /// Serialized under the wire name "FavoriteCoursesIds".
        /// </summary>
        [DataMember(Name="FavoriteCoursesIds")]
        public FavoriteCoursesData FavoriteCourses { get; set; }
        
        /// <summary>
        /// Typed profile values such as skill level are stored here as name and value strings.
        /// </summary>
        [DataMember]
        public IList<ProfileAttribute> ProfileAttributes { get; set; }
    }
}
