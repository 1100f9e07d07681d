using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    /// <summary>
    /// Adds the count of rounds played with this buddy; the class has a DataContract attribute of
    /// its own.
    /// </summary>
    [DataContract]
    public class GolfBuddyDetails : GolfBuddy
    {
        #region Data Members

        [DataMember(Name = nameof(RoundsPlayedWithCount))]
        public int RoundsPlayedWithCount { get; set; }

        #endregion
    }
}
