using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Course settings looked up by course and channel, which also name the course's vendor.
    /// </summary>
    [DataContract]
    public class ExpandedCourseSettings : CourseSettings
    {
        [DataMember]
        public string VendorId { get; set; }
    }
}
