/*
 * Declares analytics report settings with override and enabled flags and minute values, plus
 * saving them locally or clearing that cache.
 */
namespace CyleRa.Business.Common
{
    public interface ICustomAnalyticsSettings
    {
        bool IsOverrideEnabled { get; }

        bool Enabled { get; }

        int SessionDurationInMinutes { get; }

        int BatchIntervalInMinutes { get; }

        void SaveLocalSettings(bool enabled, int sessionDurationInMinutes, int batchIntervalInMinutes);

        void ClearLocalCache();
    }
}
