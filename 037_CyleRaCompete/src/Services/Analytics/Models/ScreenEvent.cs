namespace CyleRa.Compete.Services.Analytics.Models
{
    /// <summary>
    /// Both fields are optional and may be null; they are passed on to SetScreen as given.
    /// </summary>
    public class ScreenEvent : Event
    {
        /// <summary>
        /// Name of the Screen
        /// </summary>
        public string ScreenName { get; }
        public string ScreenClass { get; }

        /// <param name="screenName">Name of the screen to register in the <see cref="BaseAnalyticsService"/></param>
        public ScreenEvent(string screenName = null,
            string screenClass = null)
        {
            ScreenName = screenName;
            ScreenClass = screenClass;
        }
    }
}
