namespace CyleRa.Business.Services.AppEntryFlow.Models
{
    /// <summary>
    /// What an onboarding page asks the golfer to allow.
    /// </summary>
    public enum AppEntryAction
    {
        Default,
        Location,
        Notifications,
        Privacy
    }
}
