/*
 * Maps a competition status to display text, showing FutureDated as "Open" and keeping the names
 * Completed and Cancelled.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Features.Competitions.Util
{
    public static class StatusExtensions
    {
        public static string GetName(this CompetitionStatus competitionStatus)
        {
            switch (competitionStatus)
            {
                case CompetitionStatus.FutureDated:
                    return "Open";
                case CompetitionStatus.Completed:
                    return "Completed";
                case CompetitionStatus.Cancelled:
                    return "Cancelled";
                // Every other status value yields an empty string, so callers get blank text
                // rather than an exception.
                default:
                    return string.Empty;
            }
        }
    }
}
