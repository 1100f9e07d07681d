using System.Collections.Generic;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Configuration for customizing challenge values.
    /// </summary>
    public class CustomChallengeConfiguration : ChallengeConfigurationBase
    {
        /// <summary>
        /// A mapping of side game template variant id to challenge amount for those challenges.
        /// </summary>
        public IDictionary<int, decimal> ChallengeAmounts { get; set; }
    }
}
