using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The loyalty points a paid order earned.
    /// </summary>
    [DataContract]
    public class LoyaltyPointsEarned
    {
        [DataMember]
        public decimal? TotalPointsEarned { get; set; }
    }
}
