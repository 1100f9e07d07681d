using System;
using System.ComponentModel;

namespace CyleRa.Compete.Navigation.Models
{
    /// <summary>
    /// The app's features: the main tabs and the screens opened from them. The description is the
    /// screen title.
    /// </summary>
    public enum FeatureItem
    {
        [Description("Home")]
        Home,
        [Description("Welcome")]
        Welcome,
        [Description("Competitions")]
        Competitions,
        [Description("Invites")]
        Invites,
        [Description("Invitation")]
        Invitation,
        [Description("Play")]
        Play,
        [Description("Play a Round")]
        PlayRound,
        [Description("Course Play")]
        CoursePlay,
        [Description("Stats")]
        Stats,
        [Description("Round Stats")]
        StatsRound,
        [Description("Course Play Statistics")]
        CoursePlayStatistics,
        [Description("Round History")]
        RoundHistory,
        [Description("My Golf")]
        MyGolf,
        [Description("Account")]
        Account,
        [Description("Profile")]
        Profile,
        [Description("Friends")]
        FriendsList,
        [Description("Settings")]
        Settings,
        [Description("Analytics Logs")]
        DebugLogs,
    }

    public class FeatureItemEventArgs : EventArgs
    {
        public FeatureItemEventArgs(FeatureItem featureItem)
        {
            FeatureItem = featureItem;
        }

        public FeatureItem FeatureItem { get; }
    }
}
