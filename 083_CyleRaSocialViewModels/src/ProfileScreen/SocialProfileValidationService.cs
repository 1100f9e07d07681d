using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Social.Services;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    /// <summary>
    /// This service validates social profiles.
    /// </summary>
    public class SocialProfileValidationService : BaseProfileValidationService
    {
        /// <summary>
        /// The constructor of the SocialProfileValidationService instance.
        /// </summary>
        /// <param name="obscenityFilterService">The obscenity filter service.</param>
        public SocialProfileValidationService(IObscenityFilterService obscenityFilterService)
            : base(obscenityFilterService)
        {
        }

        /// <summary>
        /// Checks if the AverageScore is valid.
        /// </summary>
        /// <param name="averageScore">The average score to check.</param>
        /// <param name="isRequired">Indicate if the average score parameter is required.</param>
        /// <returns>True if the average score is valid, otherwsie false</returns>
        public virtual bool IsAverageScoreValid(float? averageScore, bool isRequired = true)
        {
            // A missing score is valid only when the field is optional.
            if (averageScore == null)
            {
                return !isRequired;
            }

            float score = averageScore.Value;
            // Both bounds are inclusive, so a score exactly at the minimum or maximum passes.
            return score >= ResourceUtil.AverageScoreMinValue && score <= ResourceUtil.AverageScoreMaxValue;
        }
    }
}
