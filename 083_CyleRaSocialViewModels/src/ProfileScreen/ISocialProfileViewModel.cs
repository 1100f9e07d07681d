/*
 * Display strings for the four golf-related details of a social profile.
 */
namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public interface ISocialProfileViewModel
    {
        string AverageScore {get;}

        string SkillLevel {get;}

        string GolfFrequency {get;}

        string PlayStyle {get;}
    }
}
