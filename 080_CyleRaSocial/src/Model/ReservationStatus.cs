/*
 * Cancelled is 0, so an unset ReservationStatus reads as Cancelled.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public enum ReservationStatus : byte
    {
        [EnumMember]
        Cancelled = 0,
        [EnumMember]
        Reserved = 1,
    }
}
