using System.Runtime.Serialization;
using Golf.Abstractions.Models.Money;

namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Base class for Challenge configurations.
    /// </summary>
    [KnownType(typeof(RoundChallengeConfiguration))]
    [KnownType(typeof(CustomChallengeConfiguration))]
    public abstract class ChallengeConfigurationBase
    {
        /// <summary>
        /// The variant id of the side game the challenge is being configured for.
        /// </summary>
        public int SideGameTemplateVariantId { get; set; }

        /// <summary>
        /// The title of the challenge.
        /// </summary>
        public string ChallengeTitle { get; set; }

        /// <summary>
        /// The subtitle of the challenge.
        /// </summary>
        public string ChallengeSubTitle { get; set; }

        /// <summary>
        /// The code of the currency the challenge's value is represented in.
        /// </summary>
        public CurrencyCode CurrencyCode { get; set; }
    }
}
