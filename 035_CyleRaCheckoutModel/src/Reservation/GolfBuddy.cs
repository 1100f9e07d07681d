/*
 * Data contract for a golf buddy's first name, last name and email address; GolfBuddyDetails
 * extends it with a count of rounds played.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class GolfBuddy
    {
        #region Data Members

        [DataMember(Name = nameof(FirstName))]
        public string FirstName { get; set; }

        [DataMember(Name = nameof(LastName))]
        public string LastName { get; set; }

        [DataMember(Name = nameof(EMailAddress))]
        public string EMailAddress { get; set; }

        #endregion
    }
}
