/*
 * Applies a change to round settings by loading them if needed, running the change, then saving.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public static class RoundSettingsServiceExtensions
    {
        public static async Task PerformOperation(this IRoundSettingsService roundSettingsService, Action<RoundSettings> operation)
        {
            if (roundSettingsService == null)
                throw new ArgumentNullException(nameof(roundSettingsService));

            // Loads only when no settings are held yet, so settings already in memory are edited
            // as they stand.
            if (roundSettingsService.RoundSettings == null)
                await roundSettingsService.LoadRoundSettings();

            // A null operation skips the change, but the save below still runs.
            operation?.Invoke(roundSettingsService.RoundSettings);

            await roundSettingsService.SaveRoundSettings();
        }
    }
}
