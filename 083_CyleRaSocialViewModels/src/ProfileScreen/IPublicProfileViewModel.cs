/*
 * Read-only display data for a public profile page. It adds header values as preformatted strings,
 * and flags for tap targets, privacy and incompleteness, to the social profile's text fields.
 */
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public interface IPublicProfileViewModel : ISocialProfileViewModel
    {
        bool AverageScoreTappable {get;}

        bool FriendCountTappable {get;}

        bool RoundsPlayedTappable {get;}

        bool IsPrivate {get;}

        string Name {get;}

        string Location {get;}

        string FriendCount {get;}

        string BestRoundScored {get;}

        string RoundsPlayed {get;}

        bool IsProfileIncomplete {get;}

        string FooterText {get;}
    }
}
