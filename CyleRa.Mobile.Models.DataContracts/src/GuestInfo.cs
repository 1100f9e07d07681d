using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    [DataContract]
    public class GuestInfo
    {
    }
}
