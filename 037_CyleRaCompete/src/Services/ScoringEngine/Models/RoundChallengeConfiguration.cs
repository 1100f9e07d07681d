namespace CyleRa.Compete.Services.ScoringEngine.Models
{
    /// <summary>
    /// Configuration for customizing those challenges that apply to a single round.
    /// </summary>
    public class RoundChallengeConfiguration : ChallengeConfigurationBase
    {
        /// <summary>
        /// The challenge amount to apply to all individule round challenges.
        /// </summary>
        public decimal ChallengeAmount { get; set; }
    }
}
