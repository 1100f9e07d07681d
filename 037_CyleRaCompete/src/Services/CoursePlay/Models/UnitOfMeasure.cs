/*
 * Serializable measuring-system enum; data-contract serialization writes each member by its name.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Services.CoursePlay.Models
{
    [DataContract]
    public enum UnitOfMeasure : byte
    {
        [EnumMember]
        Imperial = 0x1,

        [EnumMember]
        Metric = 0x2
    }
}
