/*
 * Flag test: true only when every bit of option is set on action.
 */
namespace CyleRa.Compete.Services.Competitions.Models
{
    public static class CompetitionActionExtensions
    {
        public static bool HasOption(this CompetitionAction action, CompetitionAction option) => (action & option) == option;
    }
}
