/*
 * Static holder for the social profile form's callback pair. One receives free-text field edits
 * and typed choices of skill level, golf frequency and play style. The other supplies those three
 * choices, each nullable.
 */
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public static class SocialProfilePresenter
    {
        public interface IValueChangeHandler 
        {
            void OnFieldChanged(UserProfileField field, string value);

            void OnSkillLevelChanged(SkillLevel skillLevel);

            void OnGolfFrequencyChanged(GolfFrequency golfFrequency);

            void OnPlayStyleChanged(PlayStyle playStyle);
        }

        public interface IValueProvider 
        {
            SkillLevel? SkillLevel { get; }

            GolfFrequency? GolfFrequency {get;}

            PlayStyle? PlayStyle {get;}
        }
    }
}
