using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// A course's SmartPlay settings: which features it offers, how orders reach the golfer and
    /// the notes shown to them.
    /// </summary>
    [DataContract]
    public class CourseSettings
    {
        [DataMember]
        public bool EnableSmartPlayMenu { get; set; }

        [DataMember]
        public bool EnablePayCheckIn { get; set; }

        [DataMember]
        public bool EnableProductLines { get; set; }

        /// <summary>
        /// One of the <see cref="DataContracts.OrderMethod"/> values.
        /// </summary>
        [DataMember]
        public int OrderMethod { get; set; }

        [DataMember]
        public IList<Note> Notes { get; set; }
    }

    /// <summary>
    /// How a course hands orders over.
    /// </summary>
    public enum OrderMethod
    {
        GuestDelivery = 1,
        PickupAndDeliver = 2,
        PickupButtonOnly = 3
    }

    [DataContract]
    public class Note
    {
        [DataMember]
        public int NoteTypeId { get; set; }

        [DataMember]
        public string Notes { get; set; }
    }
}
