/*
 * Describes one action on a public profile: its type, label and click handler.
 */
using System;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class PublicProfileAction
    {
        public ProfileActionType ActionType { get; set; }
        public string TitleText { get; set; }
        public Action OnClick { get; set; }
    }
}
