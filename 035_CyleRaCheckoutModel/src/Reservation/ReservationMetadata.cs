/*
 * Data contract for one metadata entry on a reservation claim: an integer key with a string value.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationMetadata
    {
        [DataMember]
        public int Key { get; set; }

        [DataMember]
        public string Value { get; set; }

        public ReservationMetadata(int key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// One shared instance with public setters, so changing it alters every later use.
        /// </summary>
        public static readonly ReservationMetadata VOX = new ReservationMetadata(24, "1");
    }
}
