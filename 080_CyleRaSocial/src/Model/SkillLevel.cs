/*
 * Numbers how often a user golfs and how skilled they are; in both enums 0 is Unspecified, aliased
 * as Undefined.
 */
namespace Cylera.Social.Model
{
    public enum GolfFrequency
    {
        Unspecified = 0,
        Undefined = Unspecified,
        /// <summary>
        /// Larger values mean less frequent play: 1 is a few times per week and 5 is once per year.
        /// </summary>
        FewTimesPerWeek = 1,
        OncePerWeek = 2,
        OncePerMonth = 3,
        OnceEveryThreeMonths = 4,
        OncePerYear =5
    }

    public enum SkillLevel
    {
        Unspecified = 0,
        Undefined = Unspecified,
        Beginner = 1,
        Duffer = 2,
        Intermediate = 3,
        Advanced = 4,
        LocalLegend = 5,
        TournamentChamp = 6
    }
}
