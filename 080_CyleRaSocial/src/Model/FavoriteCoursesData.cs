/*
 * A wrapper of a profile's favorite course ids with exception and privacy flags.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Cylera.Social.Model
{
    [DataContract]
    public class FavoriteCoursesData
    {
        /// <summary>
        /// The list travels under the wire name "Data".
        /// </summary>
        [DataMember(Name = "Data")]
        public IList<int> CourseIds { get; set; }

        [DataMember]
        public bool IsException { get; set; }

        [DataMember]
        public bool IsPrivate { get; set; }
    }
}
