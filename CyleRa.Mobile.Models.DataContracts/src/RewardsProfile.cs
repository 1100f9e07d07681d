using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// The customer's rewards points and the rewards earned with them.
    /// </summary>
    [DataContract]
    public class RewardsProfile
    {
        [DataMember]
        public decimal RewardsPoints { get; set; }

        [DataMember]
        public decimal PointsToNextReward { get; set; }

        [DataMember]
        public decimal LifetimePoints { get; set; }

        [DataMember]
        public int RewardsAvailable { get; set; }

        [DataMember]
        public IList<RewardsItem> Rewards { get; set; }
    }
}
