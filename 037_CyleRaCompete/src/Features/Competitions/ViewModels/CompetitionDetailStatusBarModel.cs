/*
 * Holds two enums, neither named after the file: status bar icon kinds and item states, with
 * Leaderboard and Active as their defaults.
 */
namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public enum CompDetailStatusBarIcon
    {
        Leaderboard,
        Share,
        Registered,
        More,
        Leave,
        Edit,
        Cancel,
        NotRegistered
    }

    public enum CompDetailStatusBarItemState
    {
        Active,
        Disable,
        Completed,
        Destructive
    }
}
